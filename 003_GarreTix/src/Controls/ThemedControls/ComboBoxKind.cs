/*
 * Only two distinct values exist, DropDown and DropDownList; every other name is an alias equal to
 * one of them, so comparisons and switches treat aliases alike.
 */
using GarreTix.Common;
using System.Windows.Forms;

namespace GarreTix.Controls.ThemedControls
{
	public enum ComboBoxKind
	{
		DropDown,
		DropDownList,
		Combo = DropDown,
		COMBOBOX = DropDown,
		Simple = DropDown,
		Normal = DropDown,
		Standard = DropDown,
		Extended = DropDown,
		Resizable = DropDown,
		Themed = DropDown,
		Fast = DropDown,
		Gallery = DropDown,
		Tree = DropDown,
		Columns = DropDown,
		Sofffto = DropDown,
		/// <summary>
		/// From here on each alias equals DropDownList.
		/// </summary>
		List = DropDownList,
		ListBox = DropDownList,
		Closed = DropDownList,
		Ordinary = DropDownList,
		ItemList = DropDownList,
		CustomListBox = DropDownList,
		ComboBoxList = DropDownList,
		SingleItem = DropDownList,
		NoEdit = DropDownList
	}
}
