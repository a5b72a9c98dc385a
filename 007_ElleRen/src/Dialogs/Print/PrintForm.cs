using System;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Print
{
    /// <summary>
    /// The print page of the ribbon menu in a window of its own, for the project given; the
    /// print settings are kept when it closes.
    /// </summary>
    public class PrintForm : DialogForm
    {
        private readonly PrintControl printControl;

        public PrintForm(Project project)
        {
            printControl = new PrintControl(null, project) { Dock = DockStyle.Fill };
            Controls.Add(printControl);
            ClientSize = new System.Drawing.Size(900, 640);
            InitializeScalingAndTheme();
            SetMinimumSize(600, 400);
        }

        public override string LocalizedFormName => "Print";

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            printControl.UpdateContent();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            printControl.SaveSettings();
            base.OnFormClosed(e);
        }
    }
}
