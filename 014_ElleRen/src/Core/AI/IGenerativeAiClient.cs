/*
 * Asynchronous text generation from a user prompt, optionally with a system prompt, capped by a
 * token count and cancellable.
 */
using System.Threading;
using System.Threading.Tasks;

namespace ElleRen.Core.AI
{
    public interface IGenerativeAiClient
    {
        Task<string> GenerateResponseAsync(string systemPrompt, string userPrompt, int maxTokens, CancellationToken cancellationToken);
        Task<string> GenerateResponseAsync(string userPrompt, int maxTokens, CancellationToken cancellationToken);
    }
}
