using System.Collections.Generic;

namespace GarreTix.Ribbon.ClassicMenu
{
	/// <summary>
	/// The menus of the classic menu bar or of the toolbars, as ClassicMenuDefinitionLoader reads
	/// them and ClassicMenuDefinitionSaver writes them.
	/// </summary>
	public class ClassicMenuDefinition
	{
		public List<Menu> Menus { get; } = new List<Menu>();
	}
}
