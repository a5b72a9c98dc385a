/*
 * Builds a command that adds a new document, either to the project or to the context folder. The
 * document starts with one centimetre-based page section, is passed through an overridable hook,
 * and the command's callback is routed back to this action's callback handling.
 */
namespace ElleRen.Actions.Project
{
    using System.Drawing;
    using GarreTix.Common.Commands;
    using GarreTix.Common.Geometry;
    using GarreTix.Common.TextRendering;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Commands.ProjectTreeChanging;
    using ElleRen.Core.Generation.Documentation;
    using ElleRen.Core.Projecting;

    public class AddDocumentAction : CommandBuilderAction
    {
        private bool isProjectDocument;
        private string documentName;

        /// <summary>
        /// Returns true, so this action reports itself as running asynchronously.
        /// </summary>
        public override bool IsAssynchronous
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// When name is null, BuildCommand asks the project for a default document name.
        /// </summary>
        public AddDocumentAction(CommandContext context, bool isProjectDocument, string name = null)
            : base(context)
        {
            this.isProjectDocument = isProjectDocument;
            this.documentName = name;
        }

        public override Command BuildCommand()
        {
            Folder targetFolder = null;

            if (!this.isProjectDocument)
            {
                // If this returns null, the null check below falls back to adding a project
                // document.
                targetFolder = this.Context.Processor.GetOrCreateContextFolder();
            }

            var newDocument = this.CreateNewEmptyDocument(this.documentName ?? this.Context.Project.GetDefaultNameForDocument());

            // The hook runs before the command exists, so subclasses can replace the content while
            // the document is still detached.
            this.ProcessDocument(newDocument);

            if (!this.isProjectDocument)
            {
                // Navigation happens before the returned command is run, so it gets a document
                // that has not been added yet.
                this.Context.Processor.Navigate(newDocument);
            }

            // Reached for a project document, and also for a folder document when no context
            // folder could be found or created.
            if (targetFolder == null)
            {
                var command = new AddProjectDocumentCommand(newDocument, this.Context.Project);

                command.Callback = this.CommandCallback;

                return command;
            }

            var c = new AddDocumentCommand(newDocument, targetFolder);

            c.Callback = this.CommandCallback;

            return c;
        }

        private void CommandCallback(object result)
        {
            this.ProcessCallback(result);
        }

        /// <summary>
        /// Does nothing here; subclasses override it to fill the new document.
        /// </summary>
        protected virtual void ProcessDocument(SimDocument document)
        {
        }

        private SimDocument CreateNewEmptyDocument(string name)
        {
            var doc = new SimDocument(name, new FormattedText());

            doc.Text.Definition = new DocumentDefinition();

            var section = new Section(doc.Text);

            section.DefaultPage = new DefinitionPage();
            // A page of 21 by 29.7 centimetres, the A4 sheet size, with the unit set to
            // centimetres below.
            section.DefaultPage.Size = new SizeF(21f, 29.7f);
            section.DefaultPage.FooterOffset = 1.5f;
            section.DefaultPage.HeaderOffset = 1.5f;
            section.DefaultPage.Margins = new Margins(2f);
            section.DefaultPage.Unit = LengthUnit.Centimeter;

            doc.Text.Definition.Sections.Add(section);

            return doc;
        }
    }
}
