/*
 * Adds a stereotype to a stereotypable element as an undoable command. It keeps the stereotype
 * field that the add returns, so that undo can remove exactly that field.
 */
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;


namespace ElleRen.Core.Commands.PropertiesCommands
{
	public class AddStereotypeCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
	{
		private Projecting.Stereotypes.Stereotype newStereotype;

		private StereotypeField createdStereotypeField;

		private IStereotypableElement stereotypable;

		public IStereotypableElement Stereotypable
		{
			get
			{
				return stereotypable;
			}
		}

		public AddStereotypeCommand(IStereotypableElement stereotypable, Projecting.Stereotypes.Stereotype stereotype)
			: base(stereotypable)
		{
			this.stereotypable = stereotypable;
			newStereotype = stereotype;
		}

		protected override void SpecificExecute()
		{
			createdStereotypeField = Stereotypable.AddStereotype(newStereotype);
		}

		protected override void SpecificUndo()
		{
			Stereotypable.RemoveStereotype(createdStereotypeField);
		}

		protected override void SpecificRedo()
		{
			// Redo runs the add again, so it gets a new field from AddStereotype, and that new
			// field is the one a later undo removes.
			SpecificExecute();
		}
	}
}
