/*
 * Contract for a control that hosts auto-complete: its items and data sources, the attached form,
 * whether the form is shown, the chosen item, and conversion of points to screen coordinates.
 */
#region Usings

using System.Collections.Generic;
using System.Drawing;

#endregion

namespace ElleRen.Controls.AdvancedAutoComplete
{

	public interface IAutoCompleteTarget
	{
		#region Properties

		List<AutoCompleteItem> AllItems { get; }

		List<AutoCompleteDataSource> AutoCompleteSources { get; }

		AutoCompleteForm AutoCompleteForm { get; set; }

		bool AutoCompleteDisplayed { get; }

		AutoCompleteItem SelectedItem { get; set; }
		#endregion

		#region Methods
		Point PointToScreen(Point point);
		#endregion
	}
}
