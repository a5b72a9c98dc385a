/*
 * Command that changes a field's visibility and saves the prior value for undo. Redo runs the
 * execute step again, so it captures the prior value a second time.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SysML2
{
	public class SetVisibilityTypeCommand : ChangeTrackedCommand
	{
		private SysMLVisibilityType oldVisibility;
        private SysMLVisibilityType newVisibility;
		private SysMLField field;

		public SysMLField Field { get { return this.field; } }

        public SetVisibilityTypeCommand(SysMLField field, SysMLVisibilityType visibility) : base(field) 
		{ 
			this.field = field;
			this.newVisibility = visibility;
		}

		protected override void SpecificExecute()
		{
			this.oldVisibility = Field.Visibility;
			Field.Visibility = newVisibility;
		}

		protected override void SpecificUndo()
		{
			Field.Visibility = oldVisibility;
		}

		protected override void SpecificRedo()
		{
			// Reading the value again is harmless after an undo. With old value A and new value B,
			// execute saves A and sets B, undo sets A, and redo saves A again and sets B.
			this.SpecificExecute();
		}
	}
}
