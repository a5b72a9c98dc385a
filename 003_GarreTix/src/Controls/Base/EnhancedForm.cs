using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base.FormLayout;
using GarreTix.Controls.CustomTabControl;
using GarreTix.Localization;

namespace GarreTix.Controls.Base
{
    /// <summary>
    /// Base window that localizes, themes and rescales on DPI changes, with scaleSize always true.
    /// It has no saved size or close prompt.
    /// </summary>
    public class EnhancedForm : Form, ILocalizable
    {
        private bool initialized;
        private Size? originalClientSize = null;
        private Scaler scaler;

        public Size OriginalClientSize => originalClientSize ?? ClientSize;

        public Scaler Scaler => scaler;

        public virtual bool AllowTitleLocalization => true;

        private bool changingDpi;

        private bool scaleSize = true;
        public EnhancedForm()
        {
            // Only the system setting is checked here; InitializeScalingAndTheme checks it again
            // once controls exist.
            if (Win32.IsSystemDarkModeEnabled())
            {
                Win32.SetDarkModeForWindow(this);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            ApplyLocalization();
            InitializeScalingAndTheme();
            base.OnLoad(e);
            // Unlike DialogForm, this scaling runs after base.OnLoad, so subclass Load handlers
            // see the layout before scaling.
            scaler?.Scale(this.DeviceDpi, scaleSize);;

            scaler?.UpdateSnapshot();
        }

        private void SetWindowSkin()
        {
            var applicator = new ThemeApplicator(this);
            applicator.Apply();
        }

        public virtual SpecializedLocalizer ApplyLocalization()
        {
            if (string.IsNullOrEmpty(LocalizedFormName))
            {
                return null;
            }
            
            var localizer = Localizer.Instance.GetFormLocalizer(this);
            localizer.AllowTitleLocalization = AllowTitleLocalization;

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

        /// <summary>
        /// changingDpi blocks re-entry. The scaler runs only when DeviceDpi matches the new DPI;
        /// otherwise only the font is zoomed.
        /// </summary>
#if !MONO
        protected override void OnDpiChanged(DpiChangedEventArgs e)
        {
            try
            {
                if (changingDpi)
                {
                    return;
                }

                changingDpi = true;
                base.OnDpiChanged(e);

                if (e.DeviceDpiNew != DeviceDpi)
                {
                    Font = ScalingHelper.ZoomFont(Font, (float)DeviceDpi / (float)e.DeviceDpiNew);
                }
                else
                {
                    if (scaler == null)
                    {
                        scaler = new Scaler(this);
                    }

                    scaler.Scale(e.DeviceDpiNew, false);
                }
            }
            finally
            {
                changingDpi = false;
            }
        }
#endif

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

                if (Win32.IsSystemDarkModeEnabled())
                {
                    Win32.SetDarkModeForWindow(this);
                }


                initialized = true;
            }
        }
#if !MONO
        protected override bool OnGetDpiScaledSize(int deviceDpiOld, int deviceDpiNew, ref Size desiredSize)
        {
            return true;
        }
#endif
    }
}
