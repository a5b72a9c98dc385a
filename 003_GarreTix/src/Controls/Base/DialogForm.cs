using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base.FormLayout;
using GarreTix.Controls.Base.IO;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.CustomTabControl;
using GarreTix.Controls.ProgressForm;
using GarreTix.Localization;

namespace GarreTix.Controls.Base
{
    /// <summary>
    /// Base dialog that localizes captions, applies the theme, rescales on DPI changes, restores
    /// the saved size of resizable dialogs and can ask before closing with unsaved changes.
    /// </summary>
    public class DialogForm : Form, ILocalizable
    {
        #region Fields

        /// <summary>
        /// Set in OnLoad: false for sizable dialogs, whose size comes from DialogSizeManager
        /// already adjusted for DPI, and true for fixed-size ones.
        /// </summary>
        private bool scaleSize = false;
        private bool initialized;
        private bool loadCompleted;
        private Size? originalClientSize = null;
        private Size windowMinimumSize;
        private Size windowMaximumSize;
        private bool layoutInitialized;
        private Scaler scaler;

        private bool wasChanged;

        private ProgressForm.ProgressForm progressForm;
        #endregion
        #region Properties

        public Size OriginalClientSize
        {
            // Falls back to the live ClientSize until InitializeScalingAndTheme captures the first
            // value.
            get => originalClientSize ?? ClientSize;
        }

        public Size WindowMinimumSize
        {
            get => windowMinimumSize;
        }

        public Size WindowMaximumSize
        {
            get => windowMaximumSize;
        }

        public Scaler Scaler
        {
            get => scaler;
        }

        public bool WasChanged => wasChanged;

        public virtual bool AskOnCloseIfChanged => false;
        public virtual string CloseConfirmationDialogLocalizationKey => "CloseConfirmationQuestion";

        private bool changingDpi;

        #endregion

        #region Constructors

        public DialogForm()
        {
            ShowInTaskbar = false;
        }

        #endregion

        #region Overridden functions

        protected override void OnLoad(EventArgs e)
        {
            // Failures here are swallowed so the dialog still opens; if localization throws,
            // theming and scaler setup are skipped as well.
            try
            {
                ApplyLocalization();
                InitializeScalingAndTheme();
            }
            catch { }

            // This fixes issues with scasling form on load.
            if (FormBorderStyle == FormBorderStyle.Sizable ||
                FormBorderStyle == FormBorderStyle.SizableToolWindow)
            {
                scaleSize = false;

            }
            else
            {
                scaleSize = true;
            }

            if (FormBorderStyle == FormBorderStyle.Sizable ||
                FormBorderStyle == FormBorderStyle.SizableToolWindow)
            {
                // Applied before scaling so the scaler starts from the restored size.
                ClientSize = DialogSizeManager.Default.GetDialogSize(this);
            }
            
            // we update scale before base.OnLoad to make this call earlier than any custom subclasses.
            UpdateScale();
            // base.OnLoad runs subclass Load handlers, which may resize the form.
            base.OnLoad(e);

            if (FormBorderStyle == FormBorderStyle.Sizable ||
                FormBorderStyle == FormBorderStyle.SizableToolWindow)
            {
                // The stored size is applied again because Load handlers may have changed it.
                ClientSize = DialogSizeManager.Default.GetDialogSize(this);
            }
            // Recentred because the client size may have changed after the framework placed the
            // window.
            if (StartPosition == FormStartPosition.CenterParent)
            {
                CenterToParent();
            }
            else if (StartPosition == FormStartPosition.CenterScreen)
            {
                CenterToScreen();
            }

            // The snapshot is taken only after the final size and position are set, so later DPI
            // changes start from this state.
            scaler?.UpdateSnapshot();
            // Before this is set, OnDpiChanged does not replace the snapshot.
            loadCompleted = true;
        }

        private void SetWindowSkin()
        {
            var applicator = new ThemeApplicator(this);
            applicator.Apply();
        }

        /// <summary>
        /// Returns null when LocalizedFormName is empty.
        /// </summary>
        public virtual SpecializedLocalizer ApplyLocalization()
        {
            if (string.IsNullOrEmpty(LocalizedFormName))
            {
                return null;
            }
            
            var localizer = Localizer.Instance.GetFormLocalizer(this);

            localizer.AutoLocalizeForm(this);

            return localizer;
        }

        /// <summary>
        /// Override to provide a form key value for localization.
        /// Example return value: "ImportDialog".
        /// </summary>
        public virtual string LocalizedFormName
        {
            get => "";
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (progressForm != null && !progressForm.IsDisposed)
            {
                progressForm.Close();
                progressForm = null;
            }

            // Only stores the size in memory; DialogSizeManager.Save writes it to disk.
            if (FormBorderStyle == FormBorderStyle.Sizable || 
                FormBorderStyle == FormBorderStyle.SizableToolWindow)
            {
                DialogSizeManager.Default.CommitSize(this);
            }
        }

        /// <summary>
        /// May be called from any thread and is marshalled to the UI thread. The first call opens
        /// the progress window; only a progress of exactly 1f closes it.
        /// </summary>
        protected void ShowProgress(object sender, ProgressEventArgs e)
        {
            if (InvokeRequired)
            {
                Action act = () => ShowProgress(sender, e);
                BeginInvoke(act);

                return;
            }

            ProgressForm.ProgressForm f = progressForm;

            if (f == null)
            {
                f = new ProgressForm.ProgressForm();

                progressForm = f;

                f.Show(this);

                // Pumps pending messages so the new window can paint before the caller's work
                // continues.
                Application.DoEvents();
            }

            if (f != null)
            {
                f.SetProgress(e.Progress);

                if (e.Progress == 1f)
                {
                    f.Close();
                    progressForm = null;
                }
            }
        }
        
        protected void NotifyChange()
        {
            wasChanged = true;
        }

        protected void ResetChangeChecking()
        {
            wasChanged = false;
        }

#if MONO
        // Mono sets a modal dialog's result, and closes it, as a button that carries a result is clicked, before the
        // button's Click handlers run; Windows Forms closes it after them, so that a handler whose check fails keeps the
        // dialog open, and what was typed, by setting the result back to None. Here the close of an accepting button
        // waits for its handlers, which see the button's result and may change it, as under Windows Forms.
        private DialogResult? clickedResult;

        public new DialogResult DialogResult
        {
            get => clickedResult ?? base.DialogResult;
            set
            {
                if (clickedResult != null)
                    clickedResult = value;
                else
                    base.DialogResult = value;
            }
        }

        /// <summary>
        /// Puts off the close that a clicked button's result starts until the button's Click handlers have run (a handler
        /// added now runs after them), and a close that they ask for meanwhile; the result is then set as they left it.
        /// </summary>
        private bool PutOffButtonsClose(FormClosingEventArgs e)
        {
            if (clickedResult != null)
            {
                e.Cancel = true;
                return true;
            }
            DialogResult result = base.DialogResult;
            if (!Modal || e.CloseReason != CloseReason.UserClosing || result == DialogResult.None || result == DialogResult.Cancel)
                return false;
            // the result comes straight from Button.OnClick
            var frames = new System.Diagnostics.StackTrace().GetFrames();
            int setter = Array.FindIndex(frames, x => x.GetMethod() is { Name: "set_DialogResult" } method && method.DeclaringType == typeof(Form));
            if (setter < 0 || setter + 1 >= frames.Length || !(frames[setter + 1].GetMethod() is { Name: "OnClick" } caller && caller.DeclaringType == typeof(Button)))
                return false;
            e.Cancel = true;
            clickedResult = result;
            var buttons = ControlUtils.GetAllControls(Controls).OfType<Button>().Where(x => x.DialogResult == result).ToList();
            EventHandler clicked = null, idle = null;
            clicked = (sender, args) =>
            {
                buttons.ForEach(x => x.Click -= clicked);
                Application.Idle -= idle;
                DialogResult resultLeft = clickedResult.Value;
                clickedResult = null;
                // set here, not by Button.OnClick, the result closes the dialog
                if (resultLeft != DialogResult.None)
                    base.DialogResult = resultLeft;
            };
            // a handler that throws skips those after it: the close then waits only until the click is over
            idle = (sender, args) =>
            {
                if (!new System.Diagnostics.StackTrace().GetFrames().Any(x => x.GetMethod() is { Name: "OnClick" } method && method.DeclaringType == typeof(Button)))
                    clicked(sender, args);
            };
            buttons.ForEach(x => x.Click += clicked);
            Application.Idle += idle;
            return true;
        }
#endif

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
#if MONO
            if (PutOffButtonsClose(e))
            {
                return;
            }
#endif
            // Prompts only when the subclass opts in and the dialog was not accepted with OK.
            if (AskOnCloseIfChanged && DialogResult != DialogResult.OK)
            {
                // Validates the focused control so its pending edit can call NotifyChange before
                // WasChanged is read.
                Validate();

                if (WasChanged)
                {
                    var result = OptionalMessageBoxForm.ShowLocalizedMessageBox(this,
                        CloseConfirmationDialogLocalizationKey,
                        MessageBoxIcon.Information,
                        MessageBoxButtons.YesNo,
                        MessageBoxDefaultButton.Button1,
                        LocalizedFormName + "CloseMsgBox",
                        DialogResult.Yes);

                    if (result != System.Windows.Forms.DialogResult.Yes)
                    {
                        e.Cancel = true;
                        // Clears the result so the cancelled close leaves no stale result behind.
                        DialogResult = System.Windows.Forms.DialogResult.None;
                    }
                }
            }

            base.OnFormClosing(e);
        }

        #endregion

        #region Extensions

        /// <summary>
        /// Puts the OK and Cancel buttons in a row at the bottom right, as the dialog's accept and
        /// cancel buttons (for dialogs built in code).
        /// </summary>
        protected void AddDialogButtons(Button okButton, Button cancelButton)
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        protected void SetMinimumSize(int width, int height)
        {
            SetMinimumSize(new Size(width, height));
        }

        protected void SetMaximumSize(int width, int height)
        {
            SetMaximumSize(new Size(width, height));
        }

        /// <summary>
        /// If the scaler does not exist yet, the size is only stored in the field.
        /// </summary>
        protected void SetMinimumSize(Size size)
        {
            windowMinimumSize = size;

            if (scaler != null)
            {
                scaler.Layout.MinimumSize = size;
            }
        }

        protected void SetMaximumSize(Size size)
        {
            windowMaximumSize = size;

            if (scaler != null)
            {
                scaler.Layout.MaximumSize = size;
            }
        }
        #endregion

        #region Override stuff
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes every nested control before the base disposal runs.
                foreach (var control in ControlUtils.GetAllControls(Controls))
                {
                    if (control != null)
                    {
                        control.Dispose();
                    }
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Layout scaling
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
        }

        /// <summary>
        /// Ignored until InitializeScalingAndTheme has finished; changingDpi blocks re-entry while
        /// one change is being handled.
        /// </summary>
#if !MONO
        protected override void OnDpiChanged(DpiChangedEventArgs e)
        {
            try
            {
                if (!initialized)
                {
                    return;
                }

                if (changingDpi)
                {
                    return;
                }

                changingDpi = true;

                if (loadCompleted)
                {
                    scaler?.UpdateSnapshot();
                }

                Size minSize = MinimumSize;
                Size maxSize = MaximumSize;

                // Limits are cleared so the old-DPI bounds do not clamp the framework's resize.
                // They are restored scaled by the DPI ratio: a 400x300 minimum at 96 to 144 DPI
                // becomes 600x450.
                MinimumSize = Size.Empty;
                MaximumSize = Size.Empty;

                if (scaler == null)
                {
                    scaler = new Scaler(this);
                }

                base.OnDpiChanged(e);

                if (e.DeviceDpiNew != DeviceDpi)
                {
                    Font = ScalingHelper.ZoomFont(Font, (float)DeviceDpi / (float)e.DeviceDpiNew);
                }

                float ratio = (float)e.DeviceDpiNew / e.DeviceDpiOld;

                MinimumSize = new Size((int)(minSize.Width * ratio), (int)(minSize.Height * ratio));
                MaximumSize = new Size((int)(maxSize.Width * ratio), (int)(maxSize.Height * ratio));

                if (scaler == null)
                {
                    scaler = new Scaler(this);
                }

                // Sizable dialogs pass scaleSize false here too.
                scaler.Scale(e.DeviceDpiNew, scaleSize);
            }
            finally
            {
                changingDpi = false;
            }
        }
#endif

        /// <summary>
        /// Scales the whole window size linearly and rounds it: 800x600 at 96 to 120 DPI gives
        /// 1000x750. Returning true makes the framework use desiredSize.
        /// </summary>
#if !MONO
        protected override bool OnGetDpiScaledSize(int deviceDpiOld, int deviceDpiNew, ref Size desiredSize)
        {
            var currentSize = Size;

            double dpiScaleFactor = (double)deviceDpiNew / deviceDpiOld;
            int newWidth = (int)Math.Round(currentSize.Width * dpiScaleFactor);
            int newHeight = (int)Math.Round(currentSize.Height * dpiScaleFactor);

            desiredSize = new Size(newWidth, newHeight);

            return true;
        }
#endif
        
#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
        }
#endif

#if !MONO
        protected override void OnDpiChangedBeforeParent(EventArgs e)
        {
            base.OnDpiChangedBeforeParent(e);
        }
#endif

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
        }

        /// <summary>
        /// Runs once. It does nothing until controls exist and is retried on the next call. Dark
        /// mode follows either the system setting or the application style.
        /// </summary>
        protected void InitializeScalingAndTheme()
        {
            if (initialized)
            {
                return;
            }

            if (originalClientSize == null && Controls.Count > 0)
            {
                SetWindowSkin();

                originalClientSize = ClientSize;

                if (scaler == null)
                {
                    scaler = new Scaler(this);
                }

                if (Win32.IsSystemDarkModeEnabled() ||
                    ApplicationRenderer.BasicStyle.IsDarkMode)
                {
                    Win32.SetDarkModeForWindow(this);
                }


                initialized = true;
            }
        }

        public void UpdateScale()
        {
            if (scaler == null)
            {
                scaler = new Scaler(this);
            }

            scaler?.Scale(this.DeviceDpi, scaleSize);
        }


        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
        }

        protected void UpdateLayoutSnapshot()
        {
            scaler?.UpdateSnapshot();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }
        
        #endregion
    }
}
