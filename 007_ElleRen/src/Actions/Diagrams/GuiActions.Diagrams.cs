using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Diagraming;
using ElleRen.DiagramControl;
using ElleRen.Dialogs.Diagrams;
using ElleRen.Dialogs.Pickers;

namespace ElleRen.Actions.Diagrams
{
    using Project = ElleRen.Core.Projecting.Project;
	/// <summary>
	/// An action for adding an existing diagram.
	/// </summary>
	public class AddExistingDiagramAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AddExistingDiagramAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public AddExistingDiagramAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// Importing needs a project to add the diagram to; with none the action does nothing.
			if (this.Context.Project == null)
				return;

			// The hard cast throws if the main window is not a MainForm; the diagram goes into the
			// context folder.
			DiagramImportUtils.ImportDiagram((MainForm)this.Context.Processor.MainApplicationForm, this.Context.ContextFolder);
		}
	}

	/// <summary>
	/// An action for adding an existing server diagram.
	/// </summary>
	public class AddExistingServerDiagramAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AddExistingServerDiagramAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public AddExistingServerDiagramAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			// Without a project there is nowhere to place the server diagram.
			if (this.Context?.Project == null)
				return;

			MainForm mainForm = this.Context?.Processor?.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				DiagramImportUtils.ImportServerDiagram(mainForm, this.Context.ContextFolder);
			}
		}
	}

	/// <summary>
	/// An action for adding an external element to a diagram.
	/// </summary>
	public class AddExternalElementAction : CommandBuilderAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AddExternalElementAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public AddExternalElementAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Builds the command.
		/// </summary>
		/// <returns>The command that adds the external element, or null.</returns>
		public override Command BuildCommand()
		{
			// display the external element picker form
			if (this.Context.Project != null)
			{
				using (var picker = new ExternalElementPickerForm(this.Context.Project))
				{
					// Cancelling, or a selection without an included element, builds no command
					// and falls through to return null.
					if (picker.ShowDialog(this.Context?.Processor?.MainApplicationForm) == DialogResult.OK && picker.SelectedElement?.IncludedElement != null)
					{
						var result = new List<Command>();

						var element = picker.SelectedElement.IncludedElement.Model as ModelElement;

						// The project reference is added only if no reference with the same Uid
						// exists, so it is never duplicated.
						if (!this.Context.Project.ProjectReferences.Any(x => x.Uid == picker.SelectedElement.ProjectReference.Uid))
						{
							// first, add the reference
							result.Add(new AddProjectReferenceCommand(this.Context.Project, picker.SelectedElement.ProjectReference));
						}

						// detach the model element and move it to this project
						string oldProjectId = element.Base.ExternalReferenceProjectId;
						// The external project id is cleared during the move and restored
						// afterwards, so the element still records where it came from.
						element.Base.ExternalReferenceProjectId = null;
						element.Repository = null;
						if (element.Project != this.Context.Project)
						{
							// The element's former project is marked temporary before the element
							// is reassigned to this project.
							element.Project.IsTemporary = true;
							element.Project = this.Context.Project;
						}
						element.Base.ExternalReferenceProjectId = oldProjectId;

						// Order matters: the reference comes first, then the move into the
						// repository, then the diagram additions.
						result.Add(new MoveElementsToRepositoryCommand(this.Context.Diagram, new List<IModelElement>() { element }));

						// add the element to the diagram
						result.AddRange(ElementCreationHelper.CreateAddCommands(this.Context.Diagram, element, ApplicationToolSettings.Default));

						// Combining the steps makes them one command.
						return new CombinedCommand("AddExternalElement", result);
					}
				}
			}

			// Null means no command was built, so nothing is executed.
			return null;
		}
	}

	/// <summary>
	/// An action for adding a nested diagram.
	/// </summary>
	public class AddNestedDiagramAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AddNestedDiagramAction"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		public AddNestedDiagramAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			IModelElement parent = null;
			Project project = null;

			// A model element as context object takes priority over the selection and supplies its
			// own project.
			if (this.Context?.Processor?.ContextObject is IModelElement)
			{
				parent = (IModelElement)this.Context.Processor.ContextObject;
				project = parent?.Project;
			}
			else if (this.Context?.Processor?.ContextSelection != null && this.Context.Processor.ContextSelection.ElementCount == 1)
			{
				parent = this.Context.Element?.ModelElement;
				project = this.Context.Project;
			}

			// Both a parent and a project are needed before asking for a diagram name.
			if (parent == null || project == null)
				return;

			// get the name for the new diagram
			NewDiagramForm newDiagramForm = new NewDiagramForm(parent);
			try
			{
				newDiagramForm.Owner = this.Context.Processor.MainApplicationForm as Form;
				newDiagramForm.ShowDialog();
				if (newDiagramForm.DialogResult == DialogResult.OK)
				{
					// create the new diagram
					Diagram newDiagram = parent.CreateDiagram(newDiagramForm.ResultDiagramType);
					// The parent may not support the chosen diagram type; then nothing is added.
					if (newDiagram == null)
						return;

					newDiagram.Name = newDiagramForm.ResultName;
					// Adding through the project's Execute keeps the change inside the command
					// system.
					project.Execute(new AddNestedDiagramCommand(project, newDiagram, parent));

					// navigate to the newly added diagram
					if (newDiagram != null)
					{
						// Navigation happens only after the command has added the diagram to the
						// project.
						this.Context.Processor.Navigate(newDiagram);
					}
				}
			}
			finally
			{
				// The try and finally dispose the dialog on every path, including the early return
				// when no diagram was created.
				if (newDiagramForm != null)
					((IDisposable)newDiagramForm).Dispose();
			}
		}
	}
}
