using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.AiProcessors
{
    /// <summary>
    /// An implementation of <see cref="IAiProcessor"/> that uses the OpenAI API to process prompts.
    /// </summary>
    public class ChatGptProcessor : AiProcessor
    {
        // Drží inštanciu HttpClient; zdieľanie medzi requestami je best-practice
        private static readonly HttpClient _httpClient = new HttpClient();
        /// <summary>
        /// Always non-blank, as checked by the constructor.
        /// </summary>
        private readonly string _apiKey;

        private const string OpenAIApiUrl = "https://api.openai.com/v1/chat/completions";

        public ChatGptProcessor(string apiKey)
        {
            // Whitespace-only keys are rejected as well as null and empty ones, all with
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(apiKey))
                throw new ArgumentNullException(nameof(apiKey), "OpenAI API key cannot be null or empty.");

            _apiKey = apiKey;
        }

        /// <summary>
        /// Spracuje prompt pomocou REST API OpenAI.
        /// </summary>
        public override async Task<string> ProcessAsync(string promptTemplate, Dictionary<string, object> inputs, double temperature, string model)
        {
            // Formátovanie promptu
            var prompt = this.FormatPrompt(promptTemplate, inputs);
            // The whole formatted prompt, including all input values, is written to the console.
            System.Console.WriteLine($"Sending to OpenAI REST API with model {model}, temp {temperature}: {prompt}");

            // Vytvorenie tela requestu (payload)
            var requestPayload = new OpenAIRequestPayload
            {
                Model = model,
                Messages = new[]
                {
                    new RequestMessage { Role = "user", Content = prompt }
                },
                Temperature = (float)temperature, // Prevod double na float pre JSON
                MaxTokens = 2048 // Nastavenie rozumného limitu tokenov pre odpoveď
            };

            // Serializácia do JSON stringu.
            var jsonPayload = JsonSerializer.Serialize(requestPayload, new JsonSerializerOptions
            {
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull // Nepošle polia, ktoré sú null
            });

            // Vytvorenie HTTP requestu
            using var request = new HttpRequestMessage(HttpMethod.Post, OpenAIApiUrl);

            // Nastavenie hlavičiek (Headers)
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _apiKey);
            // The key goes in the Authorization header as a bearer token, not in the URL.
            request.Content = new StringContent(jsonPayload, Encoding.UTF8, "application/json");

            // Failures never throw: an error status, a network error or an unreadable body all
            // come back as ordinary text, so callers must tell them apart from model output by the
            // bracketed prefix.
            try
            {
                // Odoslanie requestu
                var response = await _httpClient.SendAsync(request);

                // Kontrola stavu odpovede (napr. 401 Unauthorized, 429 Too Many Requests)
                if (!response.IsSuccessStatusCode)
                {
                    // Zápis errorov do konzoly pre debugovanie
                    var errorContent = await response.Content.ReadAsStringAsync();
                    System.Console.WriteLine($"Error calling OpenAI API: {response.StatusCode}");
                    System.Console.WriteLine($"Response: {errorContent}");
                    // The status code and the service's error body are returned to the caller as
                    // the result string.
                    return $"[API Error: {response.StatusCode}] {errorContent}"; // Vrátime error v stringu
                }

                // Čítanie a parsovanie tela odpovede (response body)
                var responseBody = await response.Content.ReadAsStringAsync();
                // Throws on a body that is not valid JSON; that is caught below and reported as
                // the generic error text.
                var responsePayload = JsonSerializer.Deserialize<OpenAIResponsePayload>(responseBody);

                // Extrakcia textu z prvej odpovede
                var textContent = responsePayload?.Choices?.FirstOrDefault()?.Message?.Content;

                // A missing or empty first choice gives an empty string rather than an error.
                if (!string.IsNullOrEmpty(textContent))
                {
                    // Úspech, logovanie a vrátenie textu
                    System.Console.WriteLine("Received response from OpenAI API.");
                    return textContent;
                }
                else
                {
                    System.Console.WriteLine("OpenAI API returned a valid response but with no content.");
                    return string.Empty;
                }
            }
            catch (System.Exception ex)
            {
                // catch pre sieťové chyby alebo iné.
                System.Console.WriteLine($"An unexpected error occurred: {ex.Message}");
                // The exception message goes only to the console; the returned text is always the
                // same.
                return $"[Unexpected Error] An error occurred while processing the request.";
            }
        }

        // Model requestu
    	    private class OpenAIRequestPayload
    	    {
    	        [JsonPropertyName("model")] public string Model { get; set; }
    	        [JsonPropertyName("messages")] public RequestMessage[]? Messages { get; set; }
    	        [JsonPropertyName("temperature")] public float Temperature { get; set; }
    	        [JsonPropertyName("max_tokens")] public int MaxTokens { get; set; }
    	    }
    	    
    	    private class RequestMessage
    	    {
    	        [JsonPropertyName("role")] public string? Role { get; set; }
    	        [JsonPropertyName("content")] public string? Content { get; set; }
    	    }
    	
    	    // Model Odpovede
    	    private class OpenAIResponsePayload
    	    {
    	        [JsonPropertyName("choices")] public ResponseChoice[]? Choices { get; set; }
    	    }
    	    
    	    private class ResponseChoice
    	    {
    	        [JsonPropertyName("message")] public ResponseMessage? Message { get; set; }
    	    }
    	    
    	    private class ResponseMessage
    	    {
    	        [JsonPropertyName("role")] public string? Role { get; set; }
    	        [JsonPropertyName("content")] public string? Content { get; set; }
    	    }
    }
}
