using ElleRen.Core.Projecting.Glossary;
using System.Text;

namespace ElleRen.Core.AI;

/// <summary>
/// Builds the prompt that asks an AI service for the meaning of a glossary term: the term, its
/// type and other names, the glossary and project it belongs to, and the other terms of the
/// glossary as its domain; the answer is the meaning's text alone, as the glossary shows it.
/// </summary>
public class GlossaryTermPromptGenerator
{
    private readonly GlossaryItem term;

    public GlossaryTermPromptGenerator(GlossaryItem term)
    {
        this.term = term;
    }

    public string GeneratePrompt()
    {
        StringBuilder promptBuilder = new StringBuilder();
        promptBuilder.AppendLine($"Write a short definition (at most a few sentences) of the glossary term \"{term.Term}\". Answer only with the definition, without repeating the term, a heading or other text.");
        if (!string.IsNullOrWhiteSpace(term.Type))
            promptBuilder.AppendLine($"Type of the term: {term.Type}");
        var otherNames = term.GetAllNames().Skip(1).ToList();
        if (otherNames.Count > 0)
            promptBuilder.AppendLine($"Other names of the term: {string.Join(", ", otherNames)}");
        Glossary glossary = term.Glossary;
        if (!string.IsNullOrWhiteSpace(glossary?.Name))
            promptBuilder.AppendLine($"Glossary: {glossary.Name}");
        if (!string.IsNullOrWhiteSpace(glossary?.Project?.Name))
            promptBuilder.AppendLine($"Project: {glossary.Project.Name}");
        var otherTerms = glossary?.Items.Where(x => x != term && !string.IsNullOrWhiteSpace(x.Term)).Select(x => x.Term).ToList();
        if (otherTerms?.Count > 0)
            promptBuilder.AppendLine($"Other terms of the same domain: {string.Join(", ", otherTerms)}");
        return promptBuilder.ToString();
    }
}
