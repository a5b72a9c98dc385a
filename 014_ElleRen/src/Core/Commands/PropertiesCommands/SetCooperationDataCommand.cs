/*
 * Makes one change of a model element's CooperationData undoable: execute saves the current value
 * and sets the new one, undo restores the saved one, and redo sets the new one again.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Cooperation;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetCooperationDataCommand : ChangeTrackedCommand
{
	private IModelElement Element => element;

	private IModelElement element;

	private CooperationData newCooperationData;

	private CooperationData oldCooperationData;

	public SetCooperationDataCommand(IModelElement element, CooperationData cooperationData)
		: base(element)
	{
		this.element = element;
		newCooperationData = cooperationData;
	}

	protected override void SpecificExecute()
	{
		// The old value is read at execute time, not in the constructor, so undo restores the
		// value the element held when the command ran.
		oldCooperationData = Element.CooperationData;
		Element.CooperationData = newCooperationData;
	}

	protected override void SpecificUndo()
	{
		Element.CooperationData = oldCooperationData;
	}

	protected override void SpecificRedo()
	{
		Element.CooperationData = newCooperationData;
	}
}
