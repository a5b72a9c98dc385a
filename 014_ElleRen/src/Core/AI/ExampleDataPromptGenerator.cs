using ElleRen.Core.DiagramItems.Erd;
using System.Text;

namespace ElleRen.Core.AI;

/// <summary>
/// Builds the prompt that asks an AI service for example data rows of an ERD entity: its name and
/// columns (name and type), the answer one row a line with its values separated by semicolons in the
/// order of the columns, as the entity's data page reads it; earlier answers are listed so that the
/// service gives other rows.
/// </summary>
public class ExampleDataPromptGenerator
{
    private readonly ErdEntity entity;

    public ExampleDataPromptGenerator(ErdEntity entity)
    {
        this.entity = entity;
    }

    /// <summary>The answers given before for this entity.</summary>
    public List<string> HistoricResponses { get; } = new List<string>();

    public AIPrompt GeneratePrompt()
    {
        string systemPrompt = "You write realistic example data for database tables. Answer only with data rows, one row a line, "
            + "the values separated by semicolons in the order of the columns given, with no header, numbering or other text.";
        StringBuilder promptBuilder = new StringBuilder();
        promptBuilder.AppendLine($"Table: {entity.Name}");
        promptBuilder.AppendLine("Columns:");
        foreach (ErdEntityAttribute attribute in entity.Attributes)
        {
            promptBuilder.AppendLine(attribute.Type == null ? attribute.Name : $"{attribute.Name} ({attribute.Type.Name})");
        }
        promptBuilder.AppendLine("Write 5 rows.");
        var earlier = HistoricResponses.Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
        if (earlier.Count > 0)
        {
            promptBuilder.AppendLine("Rows written before, which the new rows must not repeat:");
            earlier.ForEach(x => promptBuilder.AppendLine(x.Trim()));
        }
        return new AIPrompt(systemPrompt, promptBuilder.ToString());
    }
}
