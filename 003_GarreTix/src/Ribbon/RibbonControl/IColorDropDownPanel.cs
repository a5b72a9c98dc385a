/*
 * Extends the drop-down panel contract with a selected color and palette management; the designer
 * serializes SelectedColor, while PreferredColorsPalette is hidden from serialization.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarreTix.Common.Drawing;

namespace GarreTix.Ribbon.RibbonControl
{
	public interface IColorDropDownPanel : IDropDownPanel
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		Color SelectedColor { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		Palette PreferredColorsPalette { get; set; }

		void AddDefaultPalette();
		void AddPalette(Palette palette, bool preferred = false);
		void SetPalette(Palette palette);
		void ClearPalettes();
		void UpdatePalettes();
	}
}
