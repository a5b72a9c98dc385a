/*
 * Shows a dialog with a single command text box, which takes focus every time the form is
 * activated.
 */
using System;
using System.Windows.Forms;

namespace ElleRen.Forms.ProjectDocumenting.Dialogs
{
	public partial class CustomCommandForm : GarreTix.Controls.Base.DialogForm
	{
		public CustomCommandForm()
		{
			InitializeComponent();
			InitializeScalingAndTheme();
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			commandTextBox.Focus();
		}

		private void CustomCommandForm_Load(object sender, EventArgs e)
		{
		}
	}
}
