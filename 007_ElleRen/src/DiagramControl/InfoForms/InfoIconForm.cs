using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// Base of the small floating windows that a diagram element's info icons open (its comments,
    /// data, references, associated diagrams, documentation): a tool window that closes when it
    /// loses the focus or on Escape, sized to its content by UpdateFormSize.
    /// </summary>
    public class InfoIconForm : Form, IAutoSizeForm
    {
        public InfoIconForm(MainForm mainForm)
        {
            MainForm = mainForm;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            MinimumSize = new Size(160, 80);
            ClientSize = new Size(300, 200);
        }

        protected MainForm MainForm { get; }

        /// <summary>True while the form must stay open though it lost the focus (a dialog of its own is shown).</summary>
        protected virtual bool KeepOpen => false;

        /// <summary>The client size that shows the content; the default keeps the size.</summary>
        protected virtual Size GetContentSize() => ClientSize;

        public void UpdateFormSize()
        {
            ClientSize = GetContentSize();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (!IsDisposed)
                BeginInvoke(new MethodInvoker(CloseUnlessInUse));
        }

        /// <summary>A dialog that the form opened (owned by it) keeps it open.</summary>
        private void CloseUnlessInUse()
        {
            if (IsDisposed || KeepOpen || ActiveForm == this || (ActiveForm != null && ActiveForm.Owner == this))
                return;
            Close();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
                Close();
        }
    }
}
