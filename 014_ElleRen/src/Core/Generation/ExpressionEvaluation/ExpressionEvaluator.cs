using System.Collections.Generic;
using GarreTix.Common.TextRendering;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.DocumentThemes;
using ElleRen.Core.Generation.TemplateEvaluating;
using ElleRen.Core.Generation.Templates;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Generation.ExpressionEvaluation
{
    /// <summary>
    /// Runs a script of the template language (a documentation template script, the command of a
    /// template element, or an expression of a column) for a project: a script with template tags
    /// (<c>&lt;%==SIM:...==%&gt;</c>) writes its text and the values of its commands, a script
    /// without them is one command a line. Its variables: Project; Element and Field when set; the
    /// texts set with SetVariable; DocumentTheme when set; SelectedItems, the checked items of the adjusted project tree in
    /// the tree's order. What it writes becomes the text of the main document.
    /// </summary>
    public class ExpressionEvaluator : TemplateEvaluator
    {
        private readonly string script;
        private IModelElement elementVariable;

        public ExpressionEvaluator(string script)
            : base(null, null)
        {
            this.script = script ?? "";
        }

        public string Script => script;

        /// <summary>The part of the project tree documented; null for the whole project.</summary>
        public AdjustedProjectTree AdjustedProjectTree { get; set; }

        /// <summary>The theme of the generated document (DocumentTheme, whose styles the script names); null for none.</summary>
        public DocumentTheme DocumentTheme { get; set; }

        /// <summary>The field that the script is run for (Field); null for none.</summary>
        public BaseField FieldVariable { get; set; }

        /// <summary>The document that the last run wrote; null before a run.</summary>
        public DocumentContext MainDocumentContext { get; private set; }

        /// <summary>The model element that the script is run for (Element).</summary>
        public void SetElementVariable(IModelElement element)
        {
            elementVariable = element;
        }

        /// <summary>
        /// Runs the script for the project and returns what it writes, which the main document
        /// holds afterwards.
        /// </summary>
        public string Process(Project project)
        {
            SetVariable("Project", project);
            if (AdjustedProjectTree != null)
                SetVariable("SelectedItems", AdjustedProjectTree.GetItems());
            if (FieldVariable != null)
                SetVariable("Field", FieldVariable);
            if (DocumentTheme != null)
                SetVariable("DocumentTheme", DocumentTheme);
            object context = (object)elementVariable ?? (object)FieldVariable ?? project;
            string text = Evaluate(GetParts(), context);
            MainDocumentContext = new DocumentContext(new SimDocument(new FormattedText(text)) { Project = project });
            return text;
        }

        private IEnumerable<ITemplatePart> GetParts()
        {
            if (script.Contains("<%==SIM:"))
                return TemplateFile.LoadFromString(script).Parts;
            return new List<ITemplatePart> { new CommandPart(script) };
        }
    }

    /// <summary>
    /// A document that an evaluator writes.
    /// </summary>
    public class DocumentContext
    {
        public DocumentContext(SimDocument document)
        {
            Document = document;
        }

        public SimDocument Document { get; }
    }
}
