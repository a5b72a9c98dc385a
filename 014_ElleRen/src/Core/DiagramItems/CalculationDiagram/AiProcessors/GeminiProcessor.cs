/*
 * Sends a filled-in prompt to the Google Gemini generateContent REST endpoint and returns the text
 * of the first part of the first candidate. ProcessAsync fills the template through the base
 * FormatPrompt and builds the request from the private nested request classes. It serializes the
 * request with System.Text.Json, leaving out null fields, and posts it through one static
 * HttpClient. It then reads the reply into the nested response classes. Failures are raised as
 * GeminiApiException, which carries a status code and a response body, and a reply with no text
 * and no block reason gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.AiProcessors
{
    public class GeminiProcessor : AiProcessor
    {
        /// <summary>
        /// All instances share this client, and each request carries its key in the URL, so no
        /// default headers are set on the client.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();
        /// <summary>
        /// Assigned only in the constructor.
        /// </summary>
        private string _apiKey;
        private const string GoogleApiBaseUrl = "https://generativelanguage.googleapis.com/v1beta/models/";

        public GeminiProcessor(string apiKey)
        {
            // A whitespace-only key is rejected as well, also with ArgumentNullException.
            if (string.IsNullOrWhiteSpace(apiKey))
            {
                throw new ArgumentNullException(nameof(apiKey), "Google API kľúč nemôže byť null alebo prázdny.");
            }
            _apiKey = apiKey;
        }

        /// <summary>
        /// Returns the reply text or an empty string, or throws GeminiApiException; error text is
        /// never returned as the result.
        /// </summary>
        public override async Task<string> ProcessAsync(string promptTemplate, Dictionary<string, object> inputs, double temperature, string model)
        {
            var prompt = FormatPrompt(promptTemplate, inputs);

            // The whole filled-in prompt is written to the console.
            Console.WriteLine($"Sending to Google Gemini REST API with model {model}, temp {temperature}: {prompt}");

            // Vytvorenie URL pre generovanie obsahu s modelom a API kľúčom
            var url = $"{GoogleApiBaseUrl}{model}:generateContent?key={_apiKey}";

            // Vytvorenie tela requestu (payload)
            var requestPayload = new GeminiRequestPayload
            {
                Contents = new[]
                {
                    new RequestContent
                    {
                        // The prompt is sent as one content entry holding one text part.
                        Parts = new[] { new RequestPart { Text = prompt } }
                    }
                },
                GenerationConfig = new GenerationConfig
                {
                    Temperature = (float)temperature,
                    MaxOutputTokens = 2048 // Nastavenie rozumného limitu tokenov pre odpoveď
                }
            };

            // Serializácia do JSON stringu.
            var jsonPayload = JsonSerializer.Serialize(requestPayload, new JsonSerializerOptions
            {
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
            });

            // Vytvorenie HTTP requestu
            using var request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Content = new StringContent(jsonPayload, Encoding.UTF8, "application/json");

            try
            {
                // Odoslanie requestu
                var response = await _httpClient.SendAsync(request);
                // A non-success status throws HttpRequestException here, which the first catch
                // below handles.
                response.EnsureSuccessStatusCode();

                var responseBody = await response.Content.ReadAsStringAsync();
                // Property names are matched through the JsonPropertyName attributes, and missing
                // fields stay null, which the null-conditional chain below tolerates.
                var responsePayload = JsonSerializer.Deserialize<GeminiResponsePayload>(responseBody);

                // Extrakcia textu z prvého kandidáta na odpoveď
                var textContent = responsePayload?.Candidates?.FirstOrDefault()?.Content?.Parts?.FirstOrDefault()?.Text;

                if (!string.IsNullOrEmpty(textContent))
                {
                    Console.WriteLine("Received response from Google Gemini API.");
                    return textContent;
                }
                else
                {
                    // Ak je prompt blokovaný Gemini (napr. kvôli bezpečnosti), chýba obsah kandidátov
                    var promptFeedback = responsePayload?.PromptFeedback?.BlockReason;
                    // The block reason is checked only when no text came back.
                    if (!string.IsNullOrEmpty(promptFeedback))
                    {
                        var blockReasonMessage = $"Google Gemini API blocked the prompt. Reason: {promptFeedback}";
                        Console.WriteLine(blockReasonMessage);
                        throw new GeminiApiException(blockReasonMessage, response.StatusCode, responseBody);
                    }

                    Console.WriteLine("Google Gemini API returned a valid response but with no content.");
                    return string.Empty;
                }
            }
            catch (HttpRequestException httpEx)
            {
                // zachytiť chyby požiadaviek (400, 403, 500...) 
                Console.WriteLine($"Error calling Google Gemini API: {httpEx.Message}");
                // On .NET Framework the exception carries no status code, so InternalServerError is
                // reported.
                throw new GeminiApiException("API request failed: " + httpEx.Message, HttpStatusCode.InternalServerError, string.Empty, httpEx);
            }
            catch (System.Exception ex)
            {
                // catch pre sieťové chyby alebo iné.
                Console.WriteLine($"An unexpected error occurred: {ex.Message}");

                // Any other failure, including a JSON parse error, is wrapped with
                // InternalServerError and an empty body, and the original is kept as the inner
                // exception.
                throw new GeminiApiException($"An unexpected error occurred: {ex.Message}", HttpStatusCode.InternalServerError, string.Empty, ex);
            }
        }

        // Request Body Models
        private class GeminiRequestPayload
        {
            [JsonPropertyName("contents")] public RequestContent[]? Contents { get; set; }
            /// <summary>
            /// The field is left out of the JSON when null, through WhenWritingNull.
            /// </summary>
            [JsonPropertyName("generationConfig")] public GenerationConfig? GenerationConfig { get; set; }
        }

        private class RequestContent
        {
            [JsonPropertyName("parts")] public RequestPart[]? Parts { get; set; }
        }

        private class RequestPart
        {
            [JsonPropertyName("text")] public string? Text { get; set; }
        }

        private class GenerationConfig
        {
            /// <summary>
            /// Holds the double temperature narrowed to float.
            /// </summary>
            [JsonPropertyName("temperature")] public float Temperature { get; set; }
            /// <summary>
            /// Caps the reply at 2048 tokens.
            /// </summary>
            [JsonPropertyName("maxOutputTokens")] public int MaxOutputTokens { get; set; }
        }


        // Response Body Models
        private class GeminiResponsePayload
        {
            /// <summary>
            /// May be absent when the prompt is blocked, and PromptFeedback then carries the
            /// reason.
            /// </summary>
            [JsonPropertyName("candidates")] public ResponseCandidate[]? Candidates { get; set; }
            [JsonPropertyName("promptFeedback")] public PromptFeedback? PromptFeedback { get; set; }
        }

        private class ResponseCandidate
        {
            [JsonPropertyName("content")] public ResponseContent? Content { get; set; }
        }

        private class ResponseContent
        {
            [JsonPropertyName("parts")] public ResponsePart[]? Parts { get; set; }
            /// <summary>
            /// Deserialized but never read here.
            /// </summary>
            [JsonPropertyName("role")] public string? Role { get; set; }
        }

        private class ResponsePart
        {
            [JsonPropertyName("text")] public string? Text { get; set; }
        }

        private class PromptFeedback
        {
            [JsonPropertyName("blockReason")] public string? BlockReason { get; set; }
        }

        /// <summary>
        /// Výnimka pre chyby pri volaní Google Gemini API.
        /// </summary>
        public class GeminiApiException : Exception
        {
            public HttpStatusCode StatusCode { get; }
            /// <summary>
            /// Empty when the exception wraps another exception instead of a server reply.
            /// </summary>
            public string ResponseContent { get; }

            /// <summary>
            /// innerException defaults to null, so errors built from a reply alone need not pass
            /// one.
            /// </summary>
            public GeminiApiException(string message, HttpStatusCode statusCode, string responseContent, Exception innerException = null)
                : base(message, innerException)
            {
                StatusCode = statusCode;
                this.ResponseContent = responseContent;
            }
        }
    }
}
