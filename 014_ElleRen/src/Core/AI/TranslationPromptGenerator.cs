/*
 * Builds a prompt that asks a language model to translate each item's DefaultAliasName into the
 * given language, keep the naming style, and answer as "OriginalText >>> TranslatedText".
 */
using ElleRen.Core.Projecting;
using System.Text;

namespace ElleRen.Core.AI;

public class TranslationPromptGenerator
{
    List<INameAliasedItem> namedItems;
    string outputLanguage;

    public TranslationPromptGenerator(IEnumerable<INameAliasedItem> namedItems, string outputLanguage)
    {
        // Copying to a list fixes which items are included at construction, so later additions to
        // or removals from the source sequence do not change the prompt.
        this.namedItems = namedItems.ToList();
        this.outputLanguage = outputLanguage;
    }

    public string GeneratePrompt()
    {
        StringBuilder promptBuilder = new StringBuilder();
        promptBuilder.AppendLine($"Translate the following items to {outputLanguage}. All items are from the same or related domain model.");
        promptBuilder.AppendLine("Preserve the naming style also in translation - e.g. original text - translated text, originalText - translatedText. The output provide in the form: OriginalText >>> TranslatedText");
        promptBuilder.AppendLine();
        promptBuilder.AppendLine("The items for translation:");
        foreach (var item in namedItems)
        {
            // Each alias name goes on its own line, in the order the items were given.
            promptBuilder.AppendLine(item.DefaultAliasName);
        }

        return promptBuilder.ToString();
    }
}
