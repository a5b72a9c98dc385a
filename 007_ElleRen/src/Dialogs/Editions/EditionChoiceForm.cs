using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core;

namespace ElleRen.Dialogs
{
	/// <summary>
	/// Asks which edition the program runs as. The choice grants nothing by itself: the edition's
	/// licence, trial and activation checks decide what it may do.
	/// </summary>
	public class EditionChoiceForm : DialogForm
	{
		private static readonly ApplicationEdition[] Editions = { ApplicationEdition.Standard, ApplicationEdition.Professional, ApplicationEdition.Ultimate, ApplicationEdition.Enterprise };

		private readonly RadioButton[] editionButtons;

		public EditionChoiceForm()
		{
			Text = "##Title";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(320, 60 + Editions.Length * 26);

			var questionLabel = new Label { Location = new Point(12, 9), AutoSize = true, Text = "##ChooseEdition" };
			editionButtons = Editions.Select((edition, i) => new RadioButton
			{
				Location = new Point(15, 32 + i * 26), AutoSize = true, Text = "##" + edition, Tag = edition, Checked = i == 0
			}).ToArray();
			var okButton = new Button { Location = new Point(233, ClientSize.Height - 30), Size = new Size(75, 23), Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
			Controls.Add(questionLabel);
			Controls.AddRange(editionButtons);
			Controls.Add(okButton);
			AcceptButton = okButton;
		}

		/// <summary>
		/// The chosen edition; the first one when the dialog was closed without a choice.
		/// </summary>
		public ApplicationEdition Result => (ApplicationEdition)(editionButtons.FirstOrDefault(x => x.Checked) ?? editionButtons[0]).Tag;

		public override string LocalizedFormName => "EditionChoiceForm";
	}
}
