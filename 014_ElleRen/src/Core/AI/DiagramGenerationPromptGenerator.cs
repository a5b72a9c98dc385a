/*
 * Builds a plain-text prompt that asks a language model to turn free text into a diagram written
 * as line-based DIAGRAM, BOX, CONNECTOR and FIELD commands. The element, field and connector types
 * it lists come from the DiagramStrategy given at construction, which the public property lets
 * callers replace before a later GeneratePrompt call. The caller's text is appended last and
 * unchanged.
 */
using ElleRen.Core.AI.DiagramCreationStrategies;
using System.Text;

namespace ElleRen.Core.AI;

public class DiagramGenerationPromptGenerator
{
    public DiagramStrategy DiagramStrategy { get; set; }

    public DiagramGenerationPromptGenerator(DiagramStrategy diagramStrategy)
    {
        DiagramStrategy = diagramStrategy;
    }

    public string GeneratePrompt(string text)
    {
        StringBuilder promptBuilder = new StringBuilder();
        promptBuilder.AppendLine($"Transform the provided text into a diagram. The type of requested diagram is: {DiagramStrategy.DiagramType}");
        promptBuilder.AppendLine($"You can use the following (exactly named) types of elements in the diagram (element_type) and associated field types (field_type):");
        var boxTypeDefinitions = DiagramStrategy.GetBoxElementTypes();
        foreach (var boxTypeDefinition in boxTypeDefinitions)
        {
            promptBuilder.AppendLine($" - {boxTypeDefinition.Name}");
            // Element types with no field types get no field line, so the model is not offered
            // fields for them.
            if (boxTypeDefinition.FieldTypes.Any())
            {
                // No space follows the colon, and each field type, the last included, ends with a
                // comma and space; for example, attribute and operation give "-- supported field
                // types:attribute, operation, ".
                promptBuilder.Append("-- supported field types:");
                foreach (var fieldType in boxTypeDefinition.FieldTypes)
                {
                    promptBuilder.Append(fieldType);
                    promptBuilder.Append(", ");
                }
                promptBuilder.AppendLine();
            }
        }
        promptBuilder.AppendLine();
        promptBuilder.AppendLine($"You can use the following (exactly named) types of connectors in the diagram (connector_type):");
        var connectorElementTypes = DiagramStrategy.GetConnectorElementTypes();
        foreach (var connectorType in connectorElementTypes)
        {
            promptBuilder.AppendLine($" - {connectorType}");
        }
        promptBuilder.AppendLine();
        promptBuilder.AppendLine();
        promptBuilder.AppendLine("The diagram should be defined using the following commands:");
        promptBuilder.AppendLine("DIAGRAM diagram name");
        promptBuilder.AppendLine("BOX {element_id} <element_type> element_name");
        promptBuilder.AppendLine("CONNECTOR <connector_type> element_id1->element_id2 connector_name");
        promptBuilder.AppendLine("FIELD {field_id} <field_type> element_name : data_type");
        promptBuilder.AppendLine();
        promptBuilder.AppendLine("Command usage examples:");
        promptBuilder.AppendLine("DIAGRAM MyDiagram");
        promptBuilder.AppendLine("BOX {1} <class> Example element name");
        promptBuilder.AppendLine("FIELD {1.1} <attribute> Name : string");
        promptBuilder.AppendLine("BOX {2} <interface> My interface");
        promptBuilder.AppendLine("CONNECTOR <generalization> 1->2 Some name");
        // Append instead of AppendLine keeps each label on the same line as its example; the
        // corrected form below is built the same way.
        promptBuilder.Append("Wrong syntax example (DO NOT USE): ");
        promptBuilder.AppendLine("CONNECTOR <def-x> 1(yes)->2");
        promptBuilder.Append("In such cases use this instead:");
        promptBuilder.AppendLine("CONNECTOR <def-x> 1->2 yes");
        promptBuilder.AppendLine();
        promptBuilder.AppendLine("Using the commands construct the diagram for the following text:");
        // The input text comes after all the instructions, so any commands it happens to contain
        // are read as part of the text to transform.
        promptBuilder.AppendLine(text);
        return promptBuilder.ToString();
    }
}
