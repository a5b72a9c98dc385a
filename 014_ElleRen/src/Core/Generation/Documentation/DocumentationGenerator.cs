using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Generation.Documentation.TemplateElements;
using ElleRen.Core.Generation.ExpressionEvaluation;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Generation.Documentation
{
    /// <summary>
    /// Generates a document from a documentation template (a SimDocument whose text holds template
    /// elements): the template's text is copied and each template element in it is replaced by
    /// what it stands for: a template element by what its command writes for the project, a
    /// formatted text element by its text, an include element by the text of the project's
    /// document of that name.
    /// </summary>
    public class DocumentationGenerator
    {
        private readonly SimDocument template;
        private readonly Project project;
        private readonly AdjustedProjectTree tree;

        public DocumentationGenerator(SimDocument template, Project project)
            : this(template, project, null)
        {
        }

        public DocumentationGenerator(SimDocument template, Project project, AdjustedProjectTree tree)
        {
            this.template = template;
            this.project = project;
            this.tree = tree;
        }

        public SimDocument GenerateDocument()
        {
            FormattedText text = FormattedText.Copy(template?.Text) ?? new FormattedText();
            if (text.Paragraphs.SelectMany(x => x.Parts).Any(x => x.Type == TextPartType.MarkedStart && x.InlineObject is TemplateInlineElement))
                text = GenerateWithBlocks(text);
            // From the last element to the first, so the indexes of the ones before stay valid.
            List<TextPart> elementParts = text.Paragraphs.SelectMany(x => x.Parts)
                .Where(x => x.InlineObject is TemplateInlineElement)
                .OrderByDescending(x => x.FromIndex).ToList();
            foreach (TextPart part in elementParts)
            {
                int index = part.FromIndex;
                FormattedText generated = Generate(((TemplateInlineElement)part.InlineObject).Element);
                text.DeleteText(index, part.Length);
                if (generated != null)
                    text.InsertText(generated, index);
            }
            return new SimDocument(template?.Name ?? "", text)
            {
                Project = project,
                GeneratedByTemplateName = template?.Name,
                GeneratedByTemplateFile = template?.Filename?.Path,
            };
        }

        /// <summary>
        /// A template with conditional or loop blocks (marked start and end elements around a
        /// piece of the template, as the template editor inserts them) is run as one script: the
        /// blocks and the template elements become its commands, every other piece of the template
        /// (its formatted text, and the texts of formatted-text and include elements) an index in
        /// it, which the script's output is put together from again, formatted as before.
        /// </summary>
        private FormattedText GenerateWithBlocks(FormattedText text)
        {
            const char pieceStart = '\u0001', pieceEnd = '\u0002';
            var elements = new List<(int From, int To, TemplateInlineElement Element)>();
            foreach (TextPart part in text.Paragraphs.SelectMany(x => x.Parts).Where(x => x.InlineObject is TemplateInlineElement))
            {
                // The lines of one element stand in parts of their own.
                if (elements.Count > 0 && elements[elements.Count - 1].Element == part.InlineObject)
                    elements[elements.Count - 1] = (elements[elements.Count - 1].From, part.ToIndex, (TemplateInlineElement)part.InlineObject);
                else
                    elements.Add((part.FromIndex, part.ToIndex, (TemplateInlineElement)part.InlineObject));
            }
            var pieces = new List<FormattedText>();
            var script = new StringBuilder();
            void AddPiece(FormattedText piece)
            {
                if (piece == null)
                    return;
                script.Append(pieceStart).Append(pieces.Count).Append(pieceEnd);
                pieces.Add(piece);
            }
            int position = 0;
            foreach ((int from, int to, TemplateInlineElement inline) in elements)
            {
                if (from > position)
                    AddPiece(text.Substring(position, from - position));
                if (inline.Element is TemplateElement templateElement)
                {
                    string command = templateElement.Command ?? "";
                    script.Append(command.Contains("<%==SIM:") ? command : "<%==SIM:" + command + "==%>");
                }
                else
                {
                    AddPiece(Generate(inline.Element));
                }
                position = Math.Max(position, to);
            }
            if (position < text.Length)
                AddPiece(text.Substring(position, text.Length - position));

            string output = new ExpressionEvaluator(script.ToString()) { AdjustedProjectTree = tree }.Process(project);
            FormattedText result = new FormattedText();
            int index = 0;
            while (index < output.Length)
            {
                int start = output.IndexOf(pieceStart, index);
                int end = start < 0 ? -1 : output.IndexOf(pieceEnd, start);
                string plain = output.Substring(index, (end < 0 ? output.Length : start) - index);
                if (plain.Length > 0)
                    result.InsertText(new FormattedText(plain), result.Length);
                if (end < 0)
                    break;
                result.InsertText(FormattedText.Copy(pieces[int.Parse(output.Substring(start + 1, end - start - 1))]), result.Length);
                index = end + 1;
            }
            return result;
        }

        private FormattedText Generate(DocumentationElement element)
        {
            switch (element)
            {
                case TemplateElement templateElement:
                    ExpressionEvaluator evaluator = new ExpressionEvaluator(templateElement.Command) { AdjustedProjectTree = tree };
                    string value = evaluator.Process(project);
                    return string.IsNullOrEmpty(value) ? null : new FormattedText(value);
                case FormattedTextElement textElement:
                    return FormattedText.Copy(textElement.Text);
                case IncludePartElement include:
                    SimDocument document = project?.Documents.FirstOrDefault(x => x.Name == include.Reference?.Name);
                    return FormattedText.Copy(document?.Text);
                default:
                    return null;
            }
        }
    }
}
