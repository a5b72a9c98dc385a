/*
 * Declares what a control offers to host an autocomplete list: its items and data sources, the
 * attached form, display state, selected item, and screen point conversion.
 */
using System.Collections.Generic;
using System.Drawing;

namespace GarreTix.Controls.AdvancedAutoComplete;

public interface IAutoCompleteTarget
{
	List<AutoCompleteItem> AllItems { get; }
	List<AutoCompleteDataSource> AutoCompleteSources { get; }
	AutoCompleteForm AutoCompleteForm { get; set; }
	bool AutoCompleteDisplayed { get; }
	AutoCompleteItem SelectedItem { get; set; }
	Point PointToScreen(Point point);
	int DropDownWidth { get; set; }
	int DropDownHeight { get; set; }
	/// <summary>
	/// The scaled sizes are read-only; only unscaled width and height can be set.
	/// </summary>
	int ScaledDropDownWidth { get; }
	int ScaledDropDownHeight { get; }
	bool AutoSelectFirst { get; }
	void ClearSelection();
}
