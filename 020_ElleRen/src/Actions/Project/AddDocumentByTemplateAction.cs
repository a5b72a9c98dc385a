/*
 * Adds a document whose content is generated from a template, given either as a file name or as a
 * loaded document. The template is resolved only when the base action calls ProcessDocument.
 */
namespace ElleRen.Actions.Project
{
    using System;
    using System.IO;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Generation.Documentation;

    public class AddDocumentByTemplateAction : AddDocumentAction
    {
        private string templateFileName;
        private SimDocument template;

        /// <summary>
        /// A string is stored as a file name and a SimDocument as the template; null leaves both
        /// fields unset; any other type throws ArgumentException.
        /// </summary>
        public AddDocumentByTemplateAction(CommandContext context, bool isProjectDocument, object template)
            : base(context, isProjectDocument, null)
        {
            if (template is string)
            {
                this.templateFileName = (string)template;
            }
            else if (template is SimDocument)
            {
                this.template = (SimDocument)template;
            }
            else if (template == null)
            {
                this.template = null;
            }
            else 
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Casting to object sends the call to the general constructor and not back to this
        /// overload.
        /// </summary>
        public AddDocumentByTemplateAction(CommandContext context, bool isProjectDocument, string templateFileName)
            : this(context, isProjectDocument, (object)templateFileName)
        {
        }

        public AddDocumentByTemplateAction(CommandContext context, bool isProjectDocument, SimDocument template)
            : this(context, isProjectDocument, (object)template)
        {
        }

        protected override void ProcessDocument(SimDocument document)
        {
            if (document != null)
            {
                var template = this.GetTemplate();

                // The generator runs the template against the whole project, and its output text
                // replaces the empty text, including the page section, that the base action
                // created.
                var doc = new DocumentationGenerator(template, this.Context.Project).GenerateDocument();

                // Path.GetFileName keeps only the last part of the template path, for example
                // "report.tpl" from a full path.
                document.GeneratedByTemplateFile = Path.GetFileName(template.Filename);
                document.GeneratedByTemplateName = template.Name;
                document.Text = doc.Text;
            }
        }

        /// <summary>
        /// A template given in memory is preferred; otherwise the document is loaded from the
        /// stored file name each time.
        /// </summary>
        private SimDocument GetTemplate()
        {
            if (this.template != null)
            {
                return this.template;
            }

            return SimDocument.Load(this.templateFileName);
        }
    }
}
