using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Controls.BetterToolbars.Menu
{
    /// <summary>
    /// Represents a form that is hidden by default and closes when the user doesn't need it
    /// </summary>
    public class FloatingForm : Form
    {
        #region Properties



        /// <summary>
        /// Gets the closed on click index.
        /// </summary>
        /// <value>The closed on click index.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public long ClosedOnClickIndex { get; private set; }

        /// <summary>
        /// Gets the last closed menu context control.
        /// </summary>
        /// <value>The last closed menu context control.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Control LastClosedMenuContextControl { get; set; }

        /// <summary>
        /// Gets or sets the context control.
        /// </summary>
        /// <value>The context control.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control ContextControl
        {
            get => contextControl;
            protected set
            {
                contextControl = value;

                // Attach some events to it so that the menu can be controlled automatically without
                // user code
                if (contextControl != null)
                {
                    contextControl.MouseDown += ContextControl_MouseDown;
                    contextControl.LostFocus += ContextControl_LostFocus;

                    // Get the context control's parent form, because we want to hide the menu when the
                    // form is moved, hidden, or resized
                    ContextParentForm = GetParentForm(contextControl);
                }
            }
        }

        /// <summary>
        /// The form that the context control is on or a null reference
        /// </summary>
        /// <value>The context parent form.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Form ContextParentForm
        {
            get => contextParentForm;
            set
            {
                contextParentForm = value;

                // Attach some events to handle closing 
                if (contextParentForm != null)
                {
                    contextParentForm.Deactivate += Form_Deactivate;
                    contextParentForm.Move += Form_Move;
                    contextParentForm.Resize += Form_Resize;
                }
            }
        }

        /// <summary>
        /// Gets the associated group.
        /// </summary>
        /// <value>The associated group.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Model.Item AssociatedGroup
        {
            get => associatedGroup;
            protected set => associatedGroup = value;
        }

        /// <summary>
        /// Lets the menu appear without taking focus from the owning window, so typing and caret
        /// state stay in the form underneath.
        /// </summary>
        protected override bool ShowWithoutActivation => true;
        #endregion

        // The context that the menu was displayed in. This is usually the toolbar itself or a control 
        // of the form.
        private bool wasActivated;
        private Control contextControl;
        private Form contextParentForm;
        private Model.Item associatedGroup;
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the FloatingForm class with the specified item as its containing menu
        /// </summary>
        /// <param name="menu">Item containing the child menu items</param>
        public FloatingForm(Model.Item menu)
        {
            InitializeComponent();

            associatedGroup = menu;

            // Push this to the open menu forms stack
            OpenMenuForms.Push(this);

        }
        #endregion

        /// <summary>
        /// Window messages and the return code used to keep a non-activable menu from taking
        /// activation.
        /// </summary>
        private const int WM_MOUSEACTIVATE = 0x21;
        private const int WM_NCACTIVATE = 0x86;
        private const int MA_NOACTIVATE = 3;

        /// <summary>
        /// This carries out message handling and calls a virtual method, which by default raises
        /// the new event
        /// </summary>
        /// <param name="m">A Windows Message object.</param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // When the menu would take non-client activation, the owner's title bar is told to
                // stay active instead, so the owner does not look deactivated while a menu is
                // open.
                case WM_NCACTIVATE:
                    if (!Activable)
                    {
                        WmNCActivate(ref m);
                    }
                    break;
                // Answering MA_NOACTIVATE and returning early stops a click on the menu from
                // activating it; the base handler is skipped so it cannot override the result.
                case WM_MOUSEACTIVATE:
                    if (!Activable)
                    {
                        m.Result = new IntPtr(MA_NOACTIVATE);
                        return;
                    }
                    break;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Keeps the owner form's caption painted as active: sends WM_NCACTIVATE with wParam 1 to
        /// the owner, forces a frame redraw, then sets this message's wParam to 1 before the base
        /// handler runs.
        /// </summary>
        private void WmNCActivate(ref Message m)
        {

            // Without an owner form there is nothing to keep active, and the message goes on
            // unchanged.
            if (contextParentForm == null)
            {
                return;
            }
            var parentHwnd = contextParentForm.Handle;
            if (parentHwnd == IntPtr.Zero)
            {
                return;
            }
            Common.Gui.Utils.Win32.SendMessage(parentHwnd, WM_NCACTIVATE, new IntPtr(1), new IntPtr(-1));
            Common.Gui.Utils.Win32.RedrawWindow(parentHwnd, IntPtr.Zero, (IntPtr)0, Common.Gui.Utils.Win32.RDW.FRAME | Common.Gui.Utils.Win32.RDW.INVALIDATE);
            m.WParam = new IntPtr(1);

        }

        /// <summary>
        /// Gets the form handle.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns></returns>
        private IntPtr GetFormHandle(Control control)
        {
            if (control is Form form)
            {
                return form.Handle;
            }

            // Walks up the parent chain until a Form is found; a control with no Form ancestor
            // yields IntPtr.Zero.
            return control == null ? IntPtr.Zero : GetFormHandle(control.Parent);
        }


        #region Protected Methods
        /// <summary>
        /// Closes all menus.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="enforce">if set to <c>true</c> [enforce].</param>
        public static void CloseAllMenus(Model.Item sender, bool enforce = false)
        {

            // Don't close if this mode is set. Useful for debugging
            if (DoNotCloseNow && !enforce)
            {
                return;
            }

            // Records the context control of the topmost menu before the stack is emptied.
            if (OpenMenuForms.Count > 0)
            {
                LastClosedMenuContextControl = OpenMenuForms.Peek().ContextControl;
            }

            // Menus are closed from the top of the stack down, so submenus always close before the
            // menus that opened them.
            while (OpenMenuForms.Count > 0)
            {
                // Stop closing if we've reached a floating toolbar that contains the item that the user
                // clicked. It'll close itself if the user clicks outside of it
                if (OpenMenuForms.Peek() is Toolbar.FloatingToolbar openFloatingToolbar &&
                openFloatingToolbar.AssociatedGroup.Contains(sender))
                {
                    break;
                }

                // Close the top menu
                OpenMenuForms.Pop()?.Close();
            }
        }
        #endregion


        /// <summary>
        /// Unparents the specified form
        /// </summary>
        /// <param name="lastOpenLevelMenu">Last open level menu.</param>
        protected static void CloseSubMenus(FloatingForm lastOpenLevelMenu)
        {
            // Pops and closes every menu above the given one, leaving it and its ancestors open;
            // if it is not on the stack, every menu is closed.
            while (OpenMenuForms.Count > 0)
            {
                if (OpenMenuForms.Peek() == lastOpenLevelMenu)
                {
                    break;
                }

                OpenMenuForms.Pop()?.Close();
            }
        }

        /// <summary>
        /// Close the menu when the context form is moved
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">An <see cref="EventArgs" /> object containing event data.</param>
        private void Form_Move(object sender, EventArgs e)
        {
            CloseAllMenus(null);
        }


        /// <summary>
        /// Close the menu when the context form is resized
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">An <see cref="EventArgs" /> object containing event data.</param>
        private void Form_Resize(object sender, EventArgs e)
        {
            CloseAllMenus(null);
        }


        /// <summary>
        /// Close the menu when the context form loses focus
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">An <see cref="EventArgs" /> object containing event data.</param>
        private void Form_Deactivate(object sender, EventArgs e)
        {
            // Deactivation that only moves activation back to the owner form is ignored; otherwise
            // menus close even when DoNotCloseNow is set.
            if (Form.ActiveForm != contextParentForm)
            {
                CloseAllMenus(null, true);

            }
        }


        public static long ClickCounter = 0;

        /// <summary>
        /// Exit the menu as soon the user closes the menu, either by clicking another control,
        /// or by some other means.
        /// </summary>
        /// <param name="e">Arguments</param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            // Stores the click count at close time, so a click that closed this menu can be told
            // apart from a later one.
            ClosedOnClickIndex = ClickCounter;

            // Pops only when this form is on top; when CloseAllMenus or CloseSubMenus closed it,
            // it has already been popped.
            if (OpenMenuForms.Count > 0 && OpenMenuForms.Peek() == this)
            {
                OpenMenuForms.Pop();
            }

            // Detach events
            if (contextControl != null)
            {
                contextControl.MouseDown -= ContextControl_MouseDown;
                contextControl.LostFocus -= ContextControl_LostFocus;
            }

            if (contextParentForm != null)
            {
                contextParentForm.Deactivate -= Form_Deactivate;
                contextParentForm.Move -= Form_Move;
                contextParentForm.Resize -= Form_Resize;
            }

        }



        /// <summary>
        /// Handles the <see cref="E:System.Windows.Forms.Control.LostFocus" /> event of the context control.
        /// </summary>
        /// <param name="e">An <see cref="System.EventArgs" /> that contains the event data.</param>
        private void ContextControl_LostFocus(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Handles the <see cref="E:System.Windows.Forms.Control.Move" /> event of the context control.
        /// </summary>
        /// <param name="e">An <see cref="System.EventArgs" /> that contains the event data.</param>
        private void ContextControl_Move(object sender, EventArgs e)
        {
            CloseAllMenus(null);
        }


        /// <summary>
        /// Handles the <see cref="E:System.Windows.Forms.Control.MouseDown" /> event of the context control.
        /// </summary>
        /// <param name="e">A <see cref="System.Windows.Forms.MouseEventArgs" /> that contains the event data.</param>
        private void ContextControl_MouseDown(object sender, MouseEventArgs e)
        {
            CloseAllMenus(null);
        }
        /// <summary>
        /// Gets parent form.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns></returns>
        public static Form GetParentForm(Control control)
        {
            if (control == null)
            {
                return null;
            }

            if (control is Form form)
            {
                return form;
            }

            return GetParentForm(control.Parent);

        }

        #region Processing methods

        /// <summary>
        /// Pass the mouse move onto the popup control
        /// </summary>
        /// <param name="mouseEventArgs">Event args</param>
        public virtual void ProcessMouseMove(MouseEventArgs mouseEventArgs)
        {
        }

        /// <summary>
        /// Pass the mouse up on to the popup control
        /// </summary>
        /// <param name="mouseEventArgs">Event args</param>
        public virtual void ProcessMouseUp(MouseEventArgs mouseEventArgs)
        {
        }



        /// <summary>
        /// Process keyboard keys such as arrow keys.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        internal virtual bool ProcessKeys(KeyEventArgs e)
        {
            return false;
        }
        #endregion

        #region OnsomethingChanged methods

        /// <summary>
        /// Indicates the activeness of the current floating menu
        /// </summary>
        /// <param name="e"></param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            wasActivated = true;
        }

        /// <summary>
        /// Close all other menus as soon as this menu is deactivated
        /// </summary>
        /// <param name="e">Arguments</param>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            wasActivated = false;

            // Only closes menus on deactivation when DoNotCloseNow is not set.
            if (!DoNotCloseNow)
            {
                CloseAllMenus(null, false);
            }
        }

        /// <summary>
        /// Raises the Closing event
        /// </summary>
        /// <param name="e">Arguments</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }



        /// <summary>
        /// Flag indicating that dispose has been started.
        /// </summary>
        protected bool disposeStarted = false;

        /// <summary>
        /// See MSDN documentation. Disposes the components.
        /// </summary>
        /// <param name="disposing">See MSDN documentation.</param>
        protected override void Dispose(bool disposing)
        {
            // Make any async updates check for the disposed status
            disposeStarted = true;

            // Dispose components if needed
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion


        /// <summary>
        /// When set, menus are only closed if closing is enforced. Useful for debugging.
        /// </summary>
        public static bool DoNotCloseNow = false;

        /// <summary>
        /// Gets or sets a flag that indicates whether any floating menu is shown.
        /// </summary>
        /// <value>The showing menu.</value>
        public static bool ShowingMenu = false;

        /// <summary>
        /// Non-activable by default; derived forms return true to get normal activation and plain
        /// window styles.
        /// </summary>
        protected virtual bool Activable => false;

        #region CreateParams

        private const int WindowsElevenBuild = 22000;
        private const int CS_DROPSHADOW = 0x20000;
        private const int WS_EX_NOACTIVATE = 0x08000000;
        private const int WS_EX_TOOLWINDOW = 0x80;
        private const int WS_EX_TOPMOST = 0x8;

        /// <summary>
        /// Create parameters
        /// </summary>
        /// <value>The create params.</value>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;

                // Activable forms keep the default styles, with no shadow, no-activate or topmost
                // flags.
                if (Activable)
                  return cp;

                // The drop shadow is only added before Windows 11
                if (Environment.OSVersion.Version.Build < WindowsElevenBuild)
                {
                    cp.ClassStyle |= CS_DROPSHADOW;
                }

                // See https://learn.microsoft.com/en-us/windows/win32/winmsg/extended-window-styles
                cp.ExStyle |=
                   WS_EX_NOACTIVATE |
                   WS_EX_TOOLWINDOW |
                   WS_EX_TOPMOST;

                return cp;
            }
        }

        /// <summary>
        /// Stack of open menu forms
        /// </summary>
        /// <value>The open menu forms.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Stack<FloatingForm> OpenMenuForms { get; set; } = new Stack<FloatingForm>();

        /// <summary>
        /// Designer support - hides the auto generated code. Just leave this be.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Designer Code


        /// <summary>
        /// Initialise the form and set some default values.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(430, 400);
            ControlBox = false;
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FloatingForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "FloatingForm";
            ResumeLayout(false);
        }
        #endregion
    }
}
