using System.Windows.Forms;

namespace GarreTix.Common.Gui.Utils
{
	public static partial class ControlUtils
	{
		/// <summary>
		/// The nearest control of type T above the control in the parent chain, or null.
		/// </summary>
		public static T FindParent<T>(this Control control) where T : class
		{
			for (Control parent = control.Parent; parent != null; parent = parent.Parent)
			{
				if (parent is T found) return found;
			}
			return null;
		}
	}
}
