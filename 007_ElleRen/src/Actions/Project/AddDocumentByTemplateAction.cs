/*
 * Adds a document whose text is generated from a documentation template, given either as a file
 * name or as a template object. While the document is processed, a progress window is shown and
 * the template is resolved, loading it from the file when no object was given. A script template
 * is first evaluated against the project into a SimDocument. A DocumentationGenerator then builds
 * the text from that SimDocument and the project, and the document records the template's file
 * path and name. The progress form field is shared between ProcessDocument and the evaluator's
 * progress handler.
 */
using System;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.ProgressForm;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.DocumentationScripting;
using ElleRen.Core.Generation.ExpressionEvaluation;
using ElleRen.Core.Generation.TemplateEvaluating;
using ElleRen.Core.Projecting;
using ElleRen.Core.Exporting.Documentation;
using ProgressEventArgs = ElleRen.Core.Generation.TemplateEvaluating.ProgressEventArgs;

namespace ElleRen.Actions.Project
{
    public class AddDocumentByTemplateAction : AddDocumentAction
    {
        string templateFileName;
        ElleRen.Core.Generation.DocumentationScripting.IDocumentationTemplate template;
        ProgressForm progressForm;

        /// <summary>
        /// The object overload accepts a string file name, an IDocumentationTemplate, or null; an
        /// argument of any other type throws ArgumentException.
        /// </summary>
        public AddDocumentByTemplateAction(CommandContext context, bool isProjectDocument, object template)
            : base(context, isProjectDocument, null)
        {
            if (template is string)
                this.templateFileName = (string)template;
            else if (template is IDocumentationTemplate)
                this.template = (IDocumentationTemplate)template;
            else if (template == null)
                this.template = null;
            else
                throw new ArgumentException();
        }

        public AddDocumentByTemplateAction(CommandContext context, bool isProjectDocument, string templateFileName)
            : base(context, isProjectDocument, null)
        {
            this.templateFileName = templateFileName;
        }

        public AddDocumentByTemplateAction(CommandContext context, bool isProjectDocument, SimDocument template)
            : base(context, isProjectDocument, null)
        {
            this.template = template;
        }

        /// <summary>
        /// For a null document, nothing is generated and no progress window appears.
        /// </summary>
        protected override void ProcessDocument(SimDocument document)
        {
            if (document != null)
            {
                progressForm = new ProgressForm();
                progressForm.Show(this.Context.Processor.MainApplicationForm);

                IDocumentationTemplate template = this.GetTemplate();
                SimDocument sim = null; 
                // Only SimDocument and DocumentationTemplateScript are handled here; for any other
                // template kind, sim stays null when it is passed to the generator.
                if (template is SimDocument)
                    sim = (SimDocument)template;
                else if (template is DocumentationTemplateScript)
                    sim = CreateSimDocument((DocumentationTemplateScript)template);

                DocumentationGenerator generator = new DocumentationGenerator(sim, this.Context.Project);
                var generatedDocument = generator.GenerateDocument();

                // When the template has no file name, the recorded template file is null.
                document.GeneratedByTemplateFile = template.Filename?.Path;
                document.GeneratedByTemplateName = template.Name;
                document.Text = generatedDocument.Text;
                progressForm.Close();
                progressForm.Dispose();
                progressForm = null;
            }
        }

        private SimDocument CreateSimDocument(DocumentationTemplateScript template)
        {
            // The script runs with each of the template's texts set as a variable under its key.
            // The text of the main document context is then wrapped in a new SimDocument.
            ExpressionEvaluator evaluator = new ExpressionEvaluator(template.Script);
            evaluator.ProgressNotified += Evaluator_ProgressNotified;
            foreach (var kv in template.Texts)
            {
                evaluator.SetVariable(kv.Key, kv.Value);
            }

            evaluator.Process(this.Context.Project);

            var document = evaluator.MainDocumentContext.Document;
            var formattedText = document.Text;
            var resultDocument = new SimDocument(formattedText);
            return resultDocument;
        }

        private void Evaluator_ProgressNotified(object sender, ProgressEventArgs e)
        {
            // Progress is clamped to the range 0 to 1, so 1.3 becomes 1.0 and -0.2 becomes 0.0. It
            // is ignored when no progress form is open.
            double progress = Math.Max(Math.Min(e.Progress, 1.0), 0.0);
            if (progressForm != null)
                progressForm.SetProgress((float)progress);
        }

        /// <summary>
        /// A template object given at construction wins. Otherwise the file is loaded as a
        /// SimDocument, and if SimDocument.Load returns null it is loaded as a documentation script
        /// instead.
        /// </summary>
        private IDocumentationTemplate GetTemplate()
        {
            if (template != null)
                return template;

            SimDocument sim = SimDocument.Load(templateFileName);
            if (sim == null)
                return DocumentationTemplateScript.Load(templateFileName);
            return sim;
        }
    }
}
