// Stand-in for the promotion of new features when the program ends: the promotions come from the
// maker's service, which is not rebuilt, so none is ever shown.
using GarreTix.Controls.Base;

namespace ElleRen.Dialogs
{
	public class FeaturePromotionForm : DialogForm
	{
		/// <summary>
		/// Shows a promotion when one is due; true when one was shown. There are none here.
		/// </summary>
		public static bool AskForShowing() => false;
	}
}
