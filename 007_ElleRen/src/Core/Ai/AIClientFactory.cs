/*
 * Chooses the generative AI client from the application settings. A Google Gemini client wins
 * whenever a Google key decrypts to non-blank text. Otherwise an OpenAI-style client is built if
 * either its key or an endpoint is set. If neither applies, the result is null.
 */
using GarreTix.Common.Utils;


using ElleRen.Core.AI;
using ElleRen.Core.AI.GoogleAIApi;

namespace ElleRen.Core.Ai
{
	public static class AiClientFactory
	{
		public static IGenerativeAiClient? CreateClient()
		{
			string googleApiKey = CryptoUtils.TryDecryptString(global::ElleRen.Properties.Settings.Default.GoogleApiKey);
			if (!string.IsNullOrWhiteSpace(googleApiKey))
			{
				// Returning here means the OpenAI settings are never read once a Google key is
				// configured.
				return new GoogleGeminiApiClient(googleApiKey, global::ElleRen.Properties.Settings.Default.GoogleApiModel);
			}
			
			string openAiApiKey = CryptoUtils.TryDecryptString(global::ElleRen.Properties.Settings.Default.OpenAIApiKey);
			// A server of the endpoint setting is OpenAI-compatible and may need no key.
			string openAiEndpoint = global::ElleRen.Properties.Settings.Default.OpenAIApiEndpoint;
			if (!string.IsNullOrWhiteSpace(openAiApiKey) || !string.IsNullOrWhiteSpace(openAiEndpoint))
			{
				// The last argument is true exactly when an endpoint is set; the key may be blank
				// in that case.
				return new ElleRen.Core.AI.SmartDesigner.SmartDesignerOpenAiClient(openAiApiKey, global::ElleRen.Properties.Settings.Default.OpenAIApiModel,
					openAiEndpoint, !string.IsNullOrWhiteSpace(openAiEndpoint));
			}
			
			// Callers must handle null, which means no AI provider is configured.
			return null;
		}
	}
}
