namespace GarreTix.Controls.ProgressForm
{
    /// <summary>A small window with a progress bar that a dialog shows while a long task runs.</summary>
    public class ProgressForm : Form
    {
        private readonly ProgressBar progressBar = new() { Dock = DockStyle.Fill, Maximum = 1000 };

        public ProgressForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ControlBox = false;
            ClientSize = new Size(320, 28);
            Padding = new Padding(6);
            Controls.Add(progressBar);
        }

        /// <summary>Shows a progress window with the text as its title over the owner; dispose it to close it.</summary>
        public static ProgressForm ShowProgress(IWin32Window owner, string text)
        {
            var form = new ProgressForm { Text = text, StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent };
            form.Show(owner);
            form.Update();
            return form;
        }

        /// <summary>Shows the progress, from 0 to 1.</summary>
        public void SetProgress(float progress)
        {
            progressBar.Value = (int)Math.Round(Math.Max(0f, Math.Min(1f, progress)) * progressBar.Maximum);
        }

        public void SetProgress(double progress)
        {
            SetProgress((float)progress);
        }
    }
}
