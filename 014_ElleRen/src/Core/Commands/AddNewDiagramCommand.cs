using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Adds a new diagram to a folder; the diagram is stored as the base command's parameter and
    /// read back through NewDiagram. With registerElements, the model elements of a generated
    /// diagram's items that the project does not know yet are registered in it too.
    /// </summary>
    public class AddNewDiagramCommand : Command, IProjectItemLifeCycleCommand, IProjectTreeChangeCommand
    {
		private Folder folder;
		public Folder Folder
		{
			get { return folder; }
			set { folder = value; }
		}

		public Project Project
		{
			get { return folder.Project; }
		}

		public Diagram NewDiagram
		{
			get { return (Diagram)Parameter; }
		}

		private readonly bool registerElements;
		private readonly List<IModelElement> registeredElements = new List<IModelElement>();
		private readonly List<IModelElement> addedElements = new List<IModelElement>();
		private bool initialized;

		public AddNewDiagramCommand(Folder folder, Diagram newDiagram, bool registerElements)
			: base(newDiagram)
		{
			this.folder = folder;
			this.registerElements = registerElements;
		}


		public override Command Execute()
		{
			folder.AddDiagram(NewDiagram);
			// Initialization runs only on first execution; Redo re-adds the same already
			// initialized diagram without repeating it.
			if (!initialized)
			{
				NewDiagram.InitializationAfterCreation();
				// model elements made for the diagram (imported, generated) that stand in no repository
				// stand at the project's top, as a created element does, so they are saved and undone with it
				addedElements.AddRange(NewDiagram.AllElements.Select(x => x.ModelElement).Where(x => x != null && x.Repository == null && !Project.Elements.Contains(x)).Distinct());
			}
			initialized = true;
			addedElements.ForEach(Project.AddElement);
			if (registerElements)
			{
				List<IModelElement> known = Project.GetAllModelElementsInProject();
				registeredElements.Clear();
				registeredElements.AddRange(NewDiagram.AllElements.Select(x => x.ModelElement).Where(x => x != null && !known.Contains(x)).Distinct());
				registeredElements.ForEach(Project.RegisterModelElement);
			}
            return this;
		}

		public override void Undo()
		{
			registeredElements.ForEach(Project.UnregisterModelElement);
			addedElements.ForEach(Project.RemoveElement);
			Project.RemoveDiagram(NewDiagram);
		}

		public override void Redo()
		{
			Execute();
		}
    }
}
