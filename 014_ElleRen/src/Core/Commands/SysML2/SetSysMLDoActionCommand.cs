/*
 * Command that sets the do action of an element with actions to a given usage. It remembers the
 * previous do action so that undo can restore it, and redo puts back the given usage.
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
	public class SetSysMLDoActionCommand : ChangeTrackedCommand
	{
		private readonly IConcreteDiagramElement entity;
        private readonly ISysMLElementWithActions modelElement;
		private ISysMLUsage existingAction;
		/// <summary>
		/// Holds null until SpecificExecute first runs.
		/// </summary>
		private ISysMLUsage savedAction;

		public IElementEditor Editor { get; private set; }

		public IConcreteDiagramElement Entity { get { return entity; } }

		public SetSysMLDoActionCommand(IConcreteDiagramElement entity, ISysMLElementWithActions modelElement, ISysMLUsage existingAction, IElementEditor editor) : base(entity) 
		{ 
			this.entity = entity;
			this.Editor = editor;
			this.modelElement = modelElement;
			this.existingAction = existingAction;
		}

		protected override void SpecificExecute()
		{
            // The value is saved before it is overwritten. Redo does not save again, so undo
            // returns to the value captured on the first execution.
            this.savedAction = modelElement.DoAction;
            modelElement.DoAction = existingAction;
		}

		protected virtual SysMLField CreateField(IModelElement modelElement)
		{
			// The as cast gives null when the element is not a usage, and that null is passed on
			// to the field constructor.
			return new ElleRen.Core.DiagramItems.SysML2.Fields.SysMLUsageField(modelElement as ISysMLUsage);
		}

		protected override void SpecificUndo()
		{
            modelElement.DoAction = savedAction;
		}

		protected override void SpecificRedo()
		{
            modelElement.DoAction = existingAction;
		}
	}
}
