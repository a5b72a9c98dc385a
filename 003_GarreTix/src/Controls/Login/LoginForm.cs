/*
 * Collects a user name, a password and a remember-me choice in a fixed-size dialog. The caller
 * shows it and, once it closes, reads UserName, Password and RememberMe, which return the boxes'
 * current text and check state directly. UserName can also be set beforehand to fill in the box.
 */
using GarreTix.Controls.Base;

namespace GarreTix.Controls.Login
{
    /// <summary>Asks for a user name and password (team server, Git and SVN logins).</summary>
    public class LoginForm : DialogForm
    {
        private readonly TextBox userNameTextBox = new TextBox { Location = new Point(100, 12), Width = 180 };
        private readonly TextBox passwordTextBox = new TextBox { Location = new Point(100, 40), Width = 180, UseSystemPasswordChar = true };
        private readonly CheckBox rememberMeCheckBox = new CheckBox { Text = "##RememberMe", Location = new Point(100, 68), AutoSize = true };

        public LoginForm()
        {
            // Both buttons carry a DialogResult, so clicking either one closes a modally shown
            // form with that result, with no click handler needed.
            var okButton = new Button { Text = "%%Buttons.OK", DialogResult = DialogResult.OK, Location = new Point(124, 100) };
            var cancelButton = new Button { Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel, Location = new Point(205, 100) };
            Controls.AddRange(new Control[] {
                new Label { Text = "##UserName", Location = new Point(12, 15), AutoSize = true }, userNameTextBox,
                new Label { Text = "##Password", Location = new Point(12, 43), AutoSize = true }, passwordTextBox,
                rememberMeCheckBox, okButton, cancelButton });
            // These make Enter press OK and Escape press Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(292, 135);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "##Login";
        }

        public override string LocalizedFormName => "LoginForm";

        public string UserName
        {
            get => userNameTextBox.Text;
            set => userNameTextBox.Text = value;
        }

        /// <summary>
        /// There is only a getter. The box shows bullets, but this returns its plain text.
        /// </summary>
        public string Password => passwordTextBox.Text;

        public bool RememberMe => rememberMeCheckBox.Checked;
    }
}
