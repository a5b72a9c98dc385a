/*
 * Shows a fixed-size thank-you message with a buy button and a close button.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;

namespace ElleRen.Dialogs
{
	/// <summary>
	/// Thanks the user of the free, non-commercial use when the program ends, with the way to buy it.
	/// </summary>
	public class ThankYouForm : DialogForm
	{
		public ThankYouForm()
		{
			Text = "##Title";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(360, 110);

			var messageLabel = new Label { Location = new Point(12, 9), Size = new Size(336, 56), Text = "##ThankYou" };
			var buyButton = new Button { Location = new Point(192, 77), Size = new Size(75, 23), Text = "##Buy" };
			var closeButton = new Button { Location = new Point(273, 77), Size = new Size(75, 23), Text = "%%Buttons.Close", DialogResult = DialogResult.OK };
			// Opens the purchase page, passing "ThankYou" as its argument, and leaves the dialog
			// open.
			buyButton.Click += (s, e) => AppCore.GoToPurchasePage("ThankYou");
			Controls.AddRange(new Control[] { messageLabel, buyButton, closeButton });
			// Close is both the accept and the cancel button, so Enter and Escape end the dialog
			// with OK.
			AcceptButton = closeButton;
			CancelButton = closeButton;
		}

		public override string LocalizedFormName => "ThankYouForm";
	}
}
