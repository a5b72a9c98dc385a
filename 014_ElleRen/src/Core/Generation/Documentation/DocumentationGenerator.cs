using System;
using System.Collections.Generic;
using System.Linq;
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
