/*
 * Selects whether a ruler runs horizontally or vertically across its control.
 */
using System.Windows.Forms;
using GarreTix.Common;

namespace GarreTix.Controls.Ruler
{
	public enum RulerOrientation
	{
		Horizontal,
		Vertical
	}
}
