namespace ElleRen.Commands.CommandCategories
{
	/// <summary>
	/// A command that changes the bounds of diagram items: moving, resizing, aligning or ordering them.
	/// </summary>
	public interface IBoundsCommand : GarreTix.Common.Commands.CommandCategories.IBoundsCommand
	{
	}
}
