/*
 * Fetches a URL with an HTTP GET and returns the response body as text, blocking the calculation
 * until the request finishes.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
	public class WebServiceFunction : IFunctionDefinition
	{
		/// <summary>
		/// A single client is shared by every call and every instance rather than created per
		/// request.
		/// </summary>
		private static readonly HttpClient httpClient = new();

		public string Name => "WEBSERVICE";
		public IEnumerable<string> Aliases => [];
		public int MinArgs => 1;
		public int MaxArgs => 1;

		public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
		{
			if (args[0] is FunctionError fe) return fe;
			string url = ArgHelpers.CoerceToString(args[0]);

			if (string.IsNullOrWhiteSpace(url))
				return new FunctionError("#VALUE!");

			// Validate URL scheme (SSRF protection)
			if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) ||
				(uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
				return new FunctionError("#VALUE!");

			try
			{
				using var request = new HttpRequestMessage(HttpMethod.Get, uri);
				// Only absolute http and https URIs reach this point; the call waits for the
				// headers, and the body is read afterwards.
				using var response = httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).GetAwaiter().GetResult();
				if (response.IsSuccessStatusCode)
				{
				// Excel WEBSERVICE limits response to 32767 chars
				string content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				// Bodies over 32767 characters and non-success status codes both yield #VALUE!.
				if (content.Length > 32767)
					return new FunctionError("#VALUE!");
				return content;
				}
				return new FunctionError("#VALUE!");
			}
			catch (HttpRequestException)
			{
				// Request failures map to #CONNECT!, cancellations and timeouts to #N/A, and
				// anything else to #VALUE!; the specific catches must stay before the general one.
				return new FunctionError("#CONNECT!");
			}
			catch (TaskCanceledException)
			{
				return new FunctionError("#N/A");
			}
			catch (Exception)
			{
				return new FunctionError("#VALUE!");
			}
		}
	}
}
