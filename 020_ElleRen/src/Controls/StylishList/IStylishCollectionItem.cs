/*
 * Item of a StylishList with a name, a tooltip, and a Draw method given its bounds and hover
 * state.
 */
#region Usings

using System.Drawing;

#endregion

namespace ElleRen.Controls.StylishList
{

	public interface IStylishCollectionItem
	{
		#region Properties

		string Name { get; set; }

		string Tooltip { get; set; }

		bool Draw(Graphics g, Rectangle bounds, StylishList control, bool isHover);
		#endregion
	}
}
