/*
 * Sends prompts to a Gemini model through a GeminiProcessor and returns the model's text answer. A
 * system prompt, when given, is joined ahead of the user prompt, and the single-prompt overload
 * passes none.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ElleRen.Core.DiagramItems.CalculationDiagram.AiProcessors;

namespace ElleRen.Core.AI.GoogleAIApi
{
    /// <summary>
    /// Google Gemini as a generative AI client: the prompts go to the model through the Gemini
    /// processor's generateContent call (a system prompt leads the user prompt).
    /// </summary>
    public class GoogleGeminiApiClient : IGenerativeAiClient
    {
        private const double Temperature = 0.7;
        private readonly GeminiProcessor processor;
        private readonly string model;

        public GoogleGeminiApiClient(string apiKey, string model)
        {
            processor = new GeminiProcessor(apiKey);
            // A null, empty or whitespace model name falls back to the default model; any other
            // name is trimmed.
            this.model = string.IsNullOrWhiteSpace(model) ? "gemini-2.5-flash" : model.Trim();
        }

        public Task<string> GenerateResponseAsync(string userPrompt, int maxTokens, CancellationToken cancellationToken)
        {
            return GenerateResponseAsync(null, userPrompt, maxTokens, cancellationToken);
        }

        public async Task<string> GenerateResponseAsync(string systemPrompt, string userPrompt, int maxTokens, CancellationToken cancellationToken)
        {
            // The token is checked only before sending and after the answer arrives, so a cancel
            // during the call takes effect once it returns and its answer is dropped.
            cancellationToken.ThrowIfCancellationRequested();
            // One prompt string goes out: system "A" and user "B" become "A\n\nB", and a null or
            // empty system prompt leaves "B" alone.
            string prompt = string.IsNullOrEmpty(systemPrompt) ? userPrompt : systemPrompt + "\n\n" + userPrompt;
            string response = await processor.ProcessAsync(prompt, new Dictionary<string, object>(), Temperature, model).ConfigureAwait(false);
            cancellationToken.ThrowIfCancellationRequested();
            return response;
        }
    }
}
