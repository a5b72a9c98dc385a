/*
 * Holds a system prompt and a user prompt as one pair; either may be null.
 */
namespace ElleRen.Core.AI;

public class AIPrompt
{
    public string? SystemPrompt { get; set; }
    public string? UserPrompt { get; set; }

    public AIPrompt() { }

    public AIPrompt(string? systemPrompt, string? userPrompt)
    {
        SystemPrompt = systemPrompt;
        UserPrompt = userPrompt;
    }
}
