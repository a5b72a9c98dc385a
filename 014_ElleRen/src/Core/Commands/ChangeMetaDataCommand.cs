/*
 * Swaps an item's metadata as an undoable command, keeping the previous value for Undo.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Projecting;


namespace ElleRen.Core.Commands;


public class ChangeMetaDataCommand : Command
{
	private IMetaDataItem Item { get { return (IMetaDataItem)Parameter; } }
	private MetaData oldMetaData;
	private MetaData newMetaData;

	public ChangeMetaDataCommand(IMetaDataItem item, MetaData newMetaData) : base(item)
	{
		this.newMetaData = newMetaData;
	}

	public override Command Execute()
	{
		// The old value is captured at execute time, not at construction, so Undo restores
		// whatever was present when the command ran.
		oldMetaData = Item.Meta;
		Item.Meta = newMetaData;
		return this;
	}

	public override void Undo()
	{
		Item.Meta = oldMetaData;
	}

	public override void Redo()
	{
		Item.Meta = newMetaData;
	}
}
