/*
 * Creates a copy of an element in a chosen model version and links it to its source through
 * OriginalUid. The source model element comes from the context, or else from the selected diagram
 * element. The picker supplies a version and, optionally, a target diagram. One combined command
 * adds the copy to the project and, if a diagram was picked, also places it there. BuildCommand
 * stores targetDiagram, and ExecutionCompleted reads it afterwards to navigate.
 */
using System.Collections.Generic;
using GarreTix.Common.Cloning;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Cloning;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Versioning;

namespace ElleRen.Actions.Versioning
{
	public class CreateNewElementVersionAction : CommandBuilderAction
	{
		private Diagram targetDiagram;

		public CreateNewElementVersionAction(CommandContext context)
				: base(context)
		{
		}

		public override Command BuildCommand()
		{
			IConcreteDiagramElement sourceElement = Context.Element;
			IModelElement sourceModelElement = Context.ModelElement ?? sourceElement?.ModelElement;

			if (sourceModelElement != null)
			{
				using (DiagramVersionPickerForm form = new DiagramVersionPickerForm(Context.Project))
				{
					if (form.ShowDialog((System.Windows.Forms.IWin32Window)Context.Processor.MainApplicationForm) == System.Windows.Forms.DialogResult.OK)
					{
						ModelVersion version = form.SelectedModelVersion;
						if (version != null)
						{
							IModelElement modelElement;
							IConcreteDiagramElement diagramElement;

							// When there is both a source diagram element and a target diagram,
							// the whole diagram element is cloned, so the placed element is a copy
							// of the source's. Otherwise only the model element is cloned.
							if (sourceElement != null && form.SelectedDiagram != null)
							{
								ProjectCloner cloner = new ProjectCloner(true, true);
								diagramElement = cloner.Clone(sourceElement);
								diagramElement.ModelElement.UpdateItemId(Context.Project, true);
								modelElement = diagramElement.ModelElement;
								diagramElement.UpdateAfterDeserialization(new List<IConcreteDiagramElement>(), Context.Project, false, null);
							}
							else
							{
								diagramElement = null;
								ProjectCloner cloner = new ProjectCloner(true, true);
								modelElement = cloner.Clone(sourceModelElement);
								modelElement.UpdateItemId(Context.Project, true);
								modelElement.UpdateAfterDeserialization(new List<IConcreteDiagramElement>());
							}
							
							modelElement.Version = version;
							// The first time an element is versioned, its own Uid becomes its
							// OriginalUid, so every copy points to the same root. For example,
							// copying A sets A.OriginalUid to A.Uid, and copying that copy again
							// passes A.Uid on. This write to the source happens while the command
							// is being built, not inside the command.
							if (sourceModelElement.OriginalUid == null)
								sourceModelElement.OriginalUid = sourceModelElement.Uid;
							modelElement.OriginalUid = sourceModelElement.OriginalUid;

							var commands = new List<Command>();
							commands.Add(new AddModelElementsCommand(Context.Project, new List<IModelElement> { modelElement }));

							targetDiagram = form.SelectedDiagram;
							if (targetDiagram != null)
							{
								// If no diagram element was cloned, the new model element creates
								// a fresh diagram element to be placed.
								commands.Add(new AddDiagramElementsCommand(targetDiagram, new List<IConcreteDiagramElement>{diagramElement ?? modelElement.CreateDiagramElement()}, false, null, false));
								var parallelCommand = new CombinedCommand("NewVersionElementInDiagram", commands);
								return parallelCommand;
							}

							var command = new CombinedCommand("NewVersionElement", commands);
							return command;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Navigation uses the diagram stored by the last successful BuildCommand, while the
		/// project tree is refreshed in every case.
		/// </summary>
		public override void ExecutionCompleted()
		{
			base.ExecutionCompleted();

			if (targetDiagram != null)
				Context.Processor.Navigate(targetDiagram);
			Context.Processor.RefreshProjectTree();
		}
	}
}
