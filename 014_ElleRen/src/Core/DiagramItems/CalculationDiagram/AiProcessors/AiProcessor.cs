using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.AiProcessors
{
    /// <summary>
    /// An abstract base class that implements the common logic for <see cref="IAiProcessor"/> implementations.
    /// </summary>
    public abstract class AiProcessor : IAiProcessor
    {
        /// <inheritdoc/>
        public abstract Task<string> ProcessAsync(string promptTemplate, Dictionary<string, object> inputs, double temperature, string model);

        /// <summary>
        /// Replaces placeholders in the prompt template with the values from the input dictionary.
        /// A special placeholder "{{ALL}}" is replaced by a space-separated concatenation of all values.
        /// </summary>
        /// <param name="template">The prompt template string.</param>
        /// <param name="inputs">The dictionary of input values.</param>
        /// <returns>The formatted prompt string.</returns>
        protected string FormatPrompt(string template, Dictionary<string, object> inputs)
        {
            // Placeholders are replaced in the template itself, so text substituted earlier can be
            // matched by a later placeholder.
            StringBuilder builder = new StringBuilder(template);

            // {{ALL}} is replaced before the single-brace keys; a key named {ALL} would otherwise
            // replace the inner part and leave stray braces.
            if (template.Contains("{{ALL}}"))
            {
                var contents = string.Join(" ", CalculationEngine.GetTypedItemsArray(inputs)
                                                .Select(val => val?.ToString() ?? string.Empty));
                builder.Replace("{{ALL}}", contents);
            }

            // Every occurrence of {key} is replaced; placeholders with no matching input stay in
            // the text as written.
            foreach (var kvp in inputs)
            {
                // check for enumerable input here
                if (kvp.Value is IEnumerable list && !(kvp.Value is string))
                {
                    // Collection items are joined with a comma and space; null items become empty
                    // entries.
                    builder.Replace("{" + kvp.Key + "}", string.Join(", ", list.OfType<object>().Select(x => x?.ToString()).ToArray()) ?? string.Empty);
                }
                else
                    builder.Replace("{" + kvp.Key + "}", kvp.Value?.ToString() ?? string.Empty);
            }
            return builder.ToString();
        }
    }
}
