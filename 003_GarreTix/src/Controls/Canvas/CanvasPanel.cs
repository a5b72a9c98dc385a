using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;

namespace GarreTix.Controls.Canvas
{
    /// <summary>
    /// Focusable panel that accepts all input characters, including those composed by an IME.
    /// </summary>
    public class CanvasPanel : UserControl
    {
        /// <summary>
        /// Windows message id for WM_IME_CHAR.
        /// </summary>
        private const int WM_IME_CHAR = 0x0286;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Raised when the control receives a WM_IME_CHAR message.
        /// </summary>
        public event EventHandler WmImeCharSent;

        /// <summary>
        /// Constructor for the <see cref="CanvasPanel"/> class
        /// </summary>
        public CanvasPanel()
        {
            this.InitializeComponent();
            // TabStop and the Selectable style let the panel take keyboard focus, which it needs
            // before it gets key or IME input.
            this.TabStop = true;
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>
        /// IsInputChar allows the to control to digest the char and send it to the KeyPress event handler.
        /// Note that we don't care about the charCode at all.
        /// </summary>
        /// <param name="charCode"><see cref="char"/> type</param>
        /// <returns>always returns true</returns>
        protected override bool IsInputChar(char charCode)
        {
            // No character is treated as a dialog or mnemonic key. Every character reaches
            // KeyPress.
            return true;
        }

        /// <summary>
        /// Allows the IME editor to open up when the control has focus
        /// </summary>
        protected override bool CanEnableIme
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The WM_IME_CHAR message is not passed by default to the KeyPress control, so we
        /// must manually intercept the event to get our IME chars. We also use a wrapper to raise the
        /// event so we can abstract the processing in a decoupled environment.
        /// </summary>
        /// <param name="m"><see cref="Message"/> object containing information about the window event</param>
        protected override void WndProc(ref Message m)
        {
            // Default handling runs first, then WmImeCharSent is raised.
            base.WndProc(ref m);
            if (m.Msg == WM_IME_CHAR)
            {
                OnWmImeCharSent(m);
            }
        }

        /// <summary>
        /// Raises the <see cref="WmImeCharSent"/> event.
        /// </summary>
        /// <param name="m"><see cref="Message"/> object containing information about the window event</param>
        private void OnWmImeCharSent(Message m)
        {
            if (WmImeCharSent != null)
            {
                // Handlers receive EventArgs.Empty, so the character itself is not part of the
                // event.
                WmImeCharSent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The <see cref="Dispose(Boolean)"/> method implements the "full" dispose pattern - where in
        /// the event that Dispose is called by the user, we call Dispose on all the objects declared
        /// under the UserControl, and the Finalize method should call Dispose(false)
        /// </summary>
        /// <param name="disposing">
        /// If disposing is false, we know that the garbage collector is calling the method
        /// automatically, otherwise it has been manually called by the calling user. This
        /// boolean determines whether or not we dispose of all of the child objects, which
        /// references IDisposable objects and could have already been cleared by the garbage
        /// collector.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
