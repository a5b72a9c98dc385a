namespace ElleRen.Commands.CommandCategories
{
	/// <summary>
	/// A command that changes the properties of items (style, documentation, visibility...).
	/// </summary>
	public interface IPropertiesCommand : GarreTix.Common.Commands.CommandCategories.IPropertiesCommand
	{
	}
}
