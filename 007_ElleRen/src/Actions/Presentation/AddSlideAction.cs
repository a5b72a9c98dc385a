/*
 * Creates a presentation slide in the context folder and opens it. When there is no context
 * folder, a new folder is first added through its own executed command, so the folder and the
 * slide are two separate project changes. The slide gets default properties, a new transition
 * effect, HD screen size, and either the name given to the constructor or the project's default
 * diagram name.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagrams.Presentation;
using ElleRen.Core.Projecting;
using ElleRen.Diagraming;

namespace ElleRen.Actions.Presentation;

public class AddSlideAction : ApplicationAction
{
	public string? Name { get; private set; }

	public AddSlideAction(CommandContext context) : base(context)
	{ }

	/// <summary>
	/// A name passed here replaces the project's default naming in PerformAction.
	/// </summary>
	public AddSlideAction(CommandContext context, string name) : this(context)
	{
		Name = name;
	}

	protected override void PerformAction()
	{
		var folder = this.Context.ContextFolder;
		if (folder == null)
		{
			var newFolder = new Folder(this.Context.Project);
			Command addFolderCommand = new AddFolderCommand(this.Context.Project, newFolder);
			this.Context.Project.Execute(addFolderCommand);
			folder = newFolder;
		}

		Slide slide = new(folder);
		if (slide != null)
		{
			slide.SetDefaultProperties();
			slide.TransitionEffect = new();
			slide.Size = DiagramSize.ScreenHD;
			if (Name != null)
				slide.Name = Name;
			else
				slide.Name = this.Context.Project.GetDefaultNameForDiagram(slide);
			Command command = new AddNewDiagramCommand(folder, slide, false);
			this.Context.Project.Execute(command);
			// This runs after the add command, so the slide already belongs to its folder when it
			// is shown.
			this.Context.Processor.Navigate(slide);
		}
	}
}
