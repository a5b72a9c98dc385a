using System.Collections.Generic;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Duplication;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DiagramTemplates;
using ElleRen.Diagraming;

namespace ElleRen.Actions
{
    /// <summary>
    /// Defines a <see cref="ApplicationAction"/> for adding a new diagram via a template.
    /// </summary>
    public class AddDiagramByTemplateAction : ApplicationAction
    {
        /// <summary>
        /// Gets the template being used.
        /// </summary>
        public DiagramTemplate Template { get; private set; }

        /// <summary>
        /// Gets the name of the diagram being added.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddDiagramByTemplateAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        /// <param name="diagramTemplateId">Id of the diagram template to use.</param>
        /// <param name="diagramName">Name of the new diagram.</param>
        public AddDiagramByTemplateAction(CommandContext context, string diagramTemplateId, string diagramName = null) : base(context)
        {
            // The template is loaded once, when the action is built. An unknown id or a null link
            // leaves Template null, and the action then does nothing.
            Template = DiagramTemplateLibrary.Default.LoadTemplate(diagramTemplateId);
            Name = diagramName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddDiagramByTemplateAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        /// <param name="diagramTemplate">Diagram template to use.</param>
        /// <param name="diagramName">Name of the new diagram.</param>
        public AddDiagramByTemplateAction(CommandContext context, DiagramTemplateLink diagramTemplate, string diagramName = null) : base(context)
        {
            Template = diagramTemplate?.LoadTemplate();
            Name = diagramName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddDiagramByTemplateAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        /// <param name="diagramTemplate">Diagram template to use.</param>
        /// <param name="diagramName">Name of the new diagram.</param>
        public AddDiagramByTemplateAction(CommandContext context, DiagramTemplate diagramTemplate, string diagramName = null) : base(context)
        {
            Template = diagramTemplate;
            Name = diagramName;
        }

        /// <summary>
        /// Called when this <see cref="ApplicationAction"/> is executed.
        /// </summary>
        protected override void PerformAction()
        {
            if (Template == null)
                return;

            Folder folder = Context.ContextFolder;
            if (folder == null)
            {
                Folder rootFolder = new Folder(Context.Project);
                Context.Project.Execute(new AddFolderCommand(Context.Project, rootFolder));
                folder = rootFolder;
            }

            var duplicator = new Duplicator();
            // The copy is made at once rather than queued as a command, so the new diagram and the
            // id mapping exist when the next lines run.
            duplicator.ExecuteImmediately = true;
            var result = duplicator.DuplicateDiagram(Template.Diagram, null, folder);
            var diagram = result.DuplicatedDiagram;
            if (diagram != null)
            {
                //Auto rename this diagram
                if (!string.IsNullOrWhiteSpace(Name))
                    diagram.Name = Name;

                // The template's Uid is recorded, so the diagram can be traced back to the
                // template it came from.
                diagram.CreatedByTemplate = Template.Uid;

                // Copy active fields from template
                diagram.ActiveFields.Clear();
                // Active fields are copied with their element ids changed to the ids of the copied
                // elements. Without that they would still point at the template's elements.
                diagram.ActiveFields.AddRange(CopyAndRemapFields(Template.ActiveFields, result.OriginalIids));

                // Navigate to the diagram
                Context.Processor.Navigate(diagram);

                // Mark the diagram as added
                diagram.SetAddedState();
            }

            Context.Processor.RefreshProjectTree();
        }

        /// <summary>
        /// A field whose element is not in the mapping is dropped. If the template has three fields
        /// and only two of their elements were copied, the diagram gets two fields.
        /// </summary>
        private IEnumerable<ActiveField> CopyAndRemapFields(IReadOnlyList<ActiveField> activeFields, Dictionary<string, IConcreteDiagramElement> iidMapping)
        {
            var newFieldList = new List<ActiveField>();
            foreach (var field in activeFields)
            {
                if (iidMapping.ContainsKey(field.ElementIid))
                {
                    var newField = new ActiveField(field);
                    newField.ElementIid = iidMapping[newField.ElementIid].Iid;
                    newFieldList.Add(newField);
                }
            }

            return newFieldList as IEnumerable<ActiveField>;
        }
    }
}
