using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using GarreTix.Controls.FormattedTextBox.Commands;
using ElleRen.Core.Generation.Documentation.TemplateElements;
using ElleRen.Core.Generation.ExpressionEvaluation;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Generation.Documentation
{
    /// <summary>
    /// Refreshes the dynamic texts of a documentation text: each template element that the text
    /// holds as marked text is evaluated for the project, and what it gives replaces the text that
    /// the element shows, the element staying marked. Elements evaluated at rendering (page numbers
    /// and the like) are the renderer's, unless the updater is told to take them too.
    /// </summary>
    public class DocumentationUpdater
    {
        private readonly FormattedText text;
        private readonly Project project;
        private readonly bool includeElementsEvaluatedAtRendering;

        public DocumentationUpdater(FormattedText text, Project project, bool includeElementsEvaluatedAtRendering)
        {
            this.text = text;
            this.project = project;
            this.includeElementsEvaluatedAtRendering = includeElementsEvaluatedAtRendering;
        }

        /// <summary>
        /// The command that replaces the texts, one replacement an element, from the last element
        /// to the first so that the indexes of the ones before stay valid; executed here when
        /// <paramref name="execute"/> is set, otherwise left for an editor to execute (and undo).
        /// </summary>
        public Command Update(bool execute)
        {
            List<Command> commands = new List<Command>();
            foreach (List<TextPart> element in GetMarkedElements().Reverse())
            {
                TextPart first = element[0];
                TemplateElement templateElement = (TemplateElement)((TemplateInlineElement)first.InlineObject).Element;
                string value = new ExpressionEvaluator(templateElement.Command).Process(project);
                if (string.IsNullOrEmpty(value))
                    value = templateElement.DisplayedInfoText;
                int start = first.FromIndex;
                int length = element[element.Count - 1].ToIndex - start;
                if (string.Concat(element.Select(x => x.Text)) == string.Concat(StringUtils.SplitLines(value)))
                    continue;
                FormattedText replacement = new FormattedText();
                replacement.AppendMarkedText(value, first.InlineObject, first.Style);
                commands.Add(new ReplaceTextCommand(text, start, length, replacement));
            }
            CombinedCommand command = new CombinedCommand("UpdateDocumentation", commands);
            if (execute)
                command.Execute();
            return command;
        }

        /// <summary>
        /// The marked parts of each template element in the text's order; the lines of an element
        /// stand in parts of their own that follow each other.
        /// </summary>
        private IEnumerable<List<TextPart>> GetMarkedElements()
        {
            List<TextPart> current = null;
            foreach (TextPart part in text.Paragraphs.SelectMany(x => x.Parts))
            {
                bool isElement = part.Type == TextPartType.Marked && part.InlineObject is TemplateInlineElement inline
                    && inline.Element is TemplateElement element && (includeElementsEvaluatedAtRendering || !element.EvaluateAtRendering);
                if (current != null && isElement && part.InlineObject == current[0].InlineObject)
                {
                    current.Add(part);
                    continue;
                }
                if (current != null && (part.Type == TextPartType.ParagraphBreak || part.Type == TextPartType.LineBreak))
                    continue;
                if (current != null)
                    yield return current;
                current = isElement ? new List<TextPart> { part } : null;
            }
            if (current != null)
                yield return current;
        }
    }
}
