using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Diagraming;
using DiagramType = ElleRen.Core.Projecting.DiagramType;

namespace ElleRen.Actions
{
    /// <summary>
    /// Defines a <see cref="ApplicationAction"/> for adding a new diagram.
    /// </summary>
    public class AddDiagramAction : ApplicationAction
    {
        /// <summary>
        /// Gets the type of diagram being added.
        /// </summary>
        public DiagramType DiagramType { get; private set; }
        
        /// <summary>
        /// Gets the name of the diagram to be added.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddDiagramAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        /// <param name="diagramType">The type of diagram to be added.</param>
        public AddDiagramAction(CommandContext context, DiagramType diagramType)
            : base(context)
        {
            DiagramType = diagramType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddDiagramAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        /// <param name="diagramType">The type of diagram to be added.</param>
        /// <param name="name">The name of the diagram being added.</param>
        public AddDiagramAction(CommandContext context, DiagramType diagramType, string name)
            : this(context, diagramType)
        {
            Name = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddDiagramAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        /// <param name="diagramType">The type of diagram to be added.</param>
        public AddDiagramAction(CommandContext context, System.Type diagramType)
            : base(context)
        {
            // A plain System.Type is wrapped into a DiagramType. Name stays null, so the diagram
            // keeps its default name.
            DiagramType = new DiagramType(diagramType);
        }

        /// <summary>
        /// Called when this <see cref="ApplicationAction"/> is executed.
        /// </summary>
        protected override void PerformAction()
        {
            Folder folder = Context.ContextFolder;
            // With no folder in context, a new root folder is added through a command first. This
            // keeps that step in the undo history together with the diagram.
            if (folder == null)
            { 
                Folder rootFolder = new Folder(Context.Project);
                Context.Project.Execute(new AddFolderCommand(Context.Project, rootFolder));
                folder = rootFolder;
            }

            Diagram diagram = DiagramExtension.CreateDiagram(folder, DiagramType);
            if (diagram != null)
            {
                // Default properties are applied before the custom name, so the name set after
                // them is not overwritten.
                diagram.SetDefaultProperties();
                
                //Auto rename this diagram
                if (Name != null)
                    diagram.Name = Name;

                // The diagram is added through a command, so the addition can be undone. The view
                // then navigates to the new diagram.
                Context.Project.Execute(new AddNewDiagramCommand(folder, diagram, false));

                Context.Processor.Navigate(diagram);
            }
        }
    }
}
