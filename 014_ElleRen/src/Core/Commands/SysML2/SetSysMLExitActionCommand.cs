/*
 * Command that sets the exit action of an element with actions to a given usage. The prior exit
 * action is kept so undo can restore it, and redo assigns the given usage again without reading
 * the current value.
 */
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;

namespace ElleRen.Core.Commands.SysML2
{
	public class SetSysMLExitActionCommand : ChangeTrackedCommand
	{
		private readonly IConcreteDiagramElement entity;
        private readonly ISysMLElementWithActions modelElement;
		private ISysMLUsage existingAction;
		/// <summary>
		/// Null until SpecificExecute runs for the first time.
		/// </summary>
		private ISysMLUsage savedAction;

		public IElementEditor Editor { get; private set; }

		public IConcreteDiagramElement Entity { get { return entity; } }

		public SetSysMLExitActionCommand(IConcreteDiagramElement entity, ISysMLElementWithActions modelElement, ISysMLUsage existingAction, IElementEditor editor) : base(entity) 
		{ 
			this.entity = entity;
			this.Editor = editor;
			this.modelElement = modelElement;
			this.existingAction = existingAction;
		}

		protected override void SpecificExecute()
		{
            // Read the old exit action before assigning the new one. Redo skips this read, so undo
            // always goes back to the first saved value.
            this.savedAction = modelElement.ExitAction;
            modelElement.ExitAction = existingAction;
		}

		protected virtual SysMLField CreateField(IModelElement modelElement)
		{
			// The as cast returns null when the element is not a usage, and that null reaches the
			// field constructor.
			return new ElleRen.Core.DiagramItems.SysML2.Fields.SysMLUsageField(modelElement as ISysMLUsage);
		}

		protected override void SpecificUndo()
		{
            modelElement.ExitAction = savedAction;
		}

		protected override void SpecificRedo()
		{
            modelElement.ExitAction = existingAction;
		}
	}
}
