using System.Collections.Generic;

namespace ElleRen.Forms.ElementGrids
{
	/// <summary>
	/// Lets the user choose the stereotypes that the stereotype grid shows as columns: those shown
	/// now, and new ones typed in.
	/// </summary>
	public class ChooseStereotypesForm : NameChecklistForm
	{
		public override string LocalizedFormName => "ChooseStereotypesForm";

		public List<string> SelectedStereotypes => CheckedNames;

		public ChooseStereotypesForm(List<string> stereotypes)
			: base(stereotypes)
		{
			CheckedNames = stereotypes;
			Name = "ChooseStereotypesForm";
			Text = "##ChooseStereotypes";
		}
	}
}
