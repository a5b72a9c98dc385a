/*
 * One clickable button in a style property item: its label, image, layout bounds, value and
 * group-end flag.
 */
#region Using directives
using System.Drawing;
#endregion

namespace ElleRen.Dialogs.Styles.Properties
{
	public class StylePropertyButton
	{
		public string Text { get; set; }
		public Image Image { get; set; }
		public Rectangle Bounds { get; set; }
		public object Value { get; set; }
		public bool GroupEnd { get; set; }
	}
}
