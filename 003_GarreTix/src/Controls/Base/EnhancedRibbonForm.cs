using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Utils;
using GarreTix.Controls.Base.FormLayout;
using GarreTix.Controls.CustomTabControl;
using GarreTix.Localization;
using GarreTix.Ribbon.RibbonForms;

namespace GarreTix.Controls.Base
{
    /// <summary>
    /// Ribbon window base. Scaling runs before localization, theming and base.OnLoad. OnDpiChanged
    /// has no re-entry guard.
    /// </summary>
    public class EnhancedRibbonForm : RibbonForm, ILocalizable
    {
        private bool layoutInitialized;
        private Scaler scaler;

        public Scaler Scaler => scaler;

        public virtual bool AllowTitleLocalization => true;

        public EnhancedRibbonForm()
        {
            // Declares 96 DPI as the design baseline for automatic scaling.
            AutoScaleDimensions = new SizeF(96F, 96F);
            if (Win32.IsSystemDarkModeEnabled())
            {
                Win32.SetDarkModeForWindow(this);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            if (scaler == null)
            {
                scaler = new Scaler(this);
            }
            // Scales to the current DPI before captions are localized, without resizing the
            // window.
            scaler.Scale(this.DeviceDpi, false);

            ApplyLocalization();
            SetWindowSkin();
            base.OnLoad(e);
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

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
        }

        protected override void OnParentFontChanged(EventArgs e)
        {
            base.OnParentFontChanged(e);
        }

#if !MONO
        protected override void OnDpiChangedBeforeParent(EventArgs e)
        {
            base.OnDpiChangedBeforeParent(e);
        }
#endif

#if !MONO
        protected override void OnDpiChanged(DpiChangedEventArgs e)
        {
            if (scaler == null)
            {
                scaler = new Scaler(this);
            }
            
            // The snapshot is taken before base handling so it holds the layout at the old DPI;
            // Scale then applies the new DPI.
            scaler.UpdateSnapshot();
            base.OnDpiChanged(e);
            scaler.Scale(e.DeviceDpiNew, false);

        }
#endif
    }
}
