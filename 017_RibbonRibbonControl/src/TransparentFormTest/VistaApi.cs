using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;

namespace TransparentFormTest
{
    /// <summary>
    /// Provides methods for using latest Windows Vista features in .NET code.
    /// </summary>
    internal class VistaApi
    {
        #region Private Declarations

        /// <summary>
        /// DWM API comnversion for Enabling/Disabling
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig = false, EntryPoint = "DwmEnableComposition")]
        private static extern int EnableComposition(int value);

        /// <summary>
        /// Get Windows Aero & Glass state in Windows
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig = false, EntryPoint = "DwmIsCompositionEnabled")]
        private static extern int IsCompositionEnabled(out bool value);

        /// <summary>
        /// Extends frame into form client area.
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig = false, EntryPoint = "DwmExtendFrameIntoClientArea")]
        private static extern int ExtendFrameIntoClientArea(IntPtr hWnd, [In] ref Margin margins);

        /// <summary>
        /// The colour is returned as 0xAARRGGBB, which Color.FromArgb accepts directly.
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig = false, EntryPoint = "DwmGetColorizationColor")]
        private static extern int GetColorizationColor(out int color, out bool isOpaque);

        /// <summary>
        /// This entry point is imported by its ordinal number, not by its name.
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig = false, EntryPoint = "#104")]
        private static extern int SetColorizationColor(int color, bool opaqueBlend);

        [DllImport("dwmapi.dll", PreserveSig = false, EntryPoint = "DwmEnableBlurBehindWindow")]
        private static extern int EnableBlurBehindWindow(IntPtr hWnd, [In] ref BlurBehind pBlurBehind);

        [DllImport("dwmapi.dll", PreserveSig = false, EntryPoint = "DwmRegisterThumbnail")]
        private static extern int RegisterThumbnail(IntPtr dest, IntPtr caller);

        /// <summary>
        /// This overload returns the thumbnail id through an out parameter.
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig = false, EntryPoint = "DwmRegisterThumbnail")]
        private static extern int RegisterThumbnail(IntPtr dest, IntPtr caller, out IntPtr id);

        [DllImport("dwmapi.dll", PreserveSig = false, EntryPoint = "DwmUnregisterThumbnail")]
        private static extern int UnregisterThumbnail(IntPtr id);

        [DllImport("dwmapi.dll", PreserveSig = false, EntryPoint = "DwmUpdateThumbnailProperties")]
        private static extern int UpdateThumbnailProperties(IntPtr id, [In] ref ThumbnailProperties thumbnailProperties);

        [DllImport("dwmapi.dll", PreserveSig = false, EntryPoint = "DwmQueryThumbnailSourceSize")]
        private static extern int QueryThumbnailSourceSize(IntPtr id, out Size size);

        [DllImport("dwmapi.dll", PreserveSig = false, EntryPoint = "DwmEnableMMCSS")]
        private static extern int EnableMultimediaClassScheduleService(ref bool enable);

        internal const int Click = 0x84;
        internal const int NonClientArea = 0x2, ClientArea = 0x1;

        /// <summary>
        /// Every import in this class uses PreserveSig = false, so a failing HRESULT already raises
        /// an exception from the marshaller; this check only fires on odd values that come back.
        /// </summary>
        private static void ParseHResult(int hresult)
        {
            if ((hresult & 1) != 0) throw new Win32Exception(hresult);
        }

        #endregion

        #region Public Structures & Enumerations

        /// <summary>
        /// Boarders of the form presented to <c>ExtendFrameIntoClientArea</c>.
        /// </summary>
        public struct Margin
        {
            /// <summary>
            /// Left border
            /// </summary>
            public int Left { get; set; }

            /// <summary>
            /// Right border
            /// </summary>
            public int Right { get; set; }

            /// <summary>
            /// Top border
            /// </summary>
            public int Top { get; set; }

            /// <summary>
            /// Bottom border
            /// </summary>
            public int Bottom { get; set; }
        }

        /// <summary>
        /// The property order must follow the native DWM_BLURBEHIND field order, because the struct
        /// is passed by reference.
        /// </summary>
        private struct BlurBehind
        {
            [Flags]
            public enum Settings
            {
                Enable = 0x1, Region = 0x2, TransitionMaximized = 0x4
            }

            public Settings Flags { get; set; }

            public bool Enable { get; set; }

            public IntPtr Region { get; set; }

            public bool TransitionOnMaximized { get; set; }
        }

        private struct ThumbnailProperties
        {
            public enum Settings
            {
                RectangleDestination = 0x1, RectangleSource = 0x2, Opacity = 0x4, Visible = 0x8, SourceClientAreaOnly = 0x10
            }

            public Settings Flags;
            public Rectangle Destination, Source;
            public byte Opacity;
            public bool Visible, ClientAreaOnly;
        }

        #endregion
        #region System.Windows.Forms.Form & Control methods

        /// <summary>
        /// Enables or disables Desktop Window Manager (DWM) composition.
        /// </summary>
        /// <param name="enable">A value indicating whether DWM should be enabled or disabled.</param>
        public static void EnableComposition(bool enable)
        {
            ParseHResult(EnableComposition(enable ? 1 : 0));
        }

        /// <summary>
        /// Checks whether Desktop Window Manager (DWM) composition is enabled or not.
        /// </summary>
        /// <returns>true if DWM is enabled, false otherwise.</returns>
        public static bool IsCompositionEnabled()
        {
            bool enabled;
            ParseHResult(IsCompositionEnabled(out enabled));
            return enabled;
        }

        /// <summary>
        /// Extends frame into client area using specified margins as boarders.
        /// </summary>
        /// <param name="form">The form.</param>
        /// <param name="margins">The margins.</param>
        public static void ExtendFrameIntoClientArea(Form form, Margin margins)
        {
            ParseHResult(ExtendFrameIntoClientArea(form.Handle, ref margins));
        }

        private static void form_Paint(object sender, PaintEventArgs e)
        {
            ((Form)sender).CreateGraphics().Clear(Color.Black);
        }

        /// <summary>
        /// Extends frame into client area using top border of 1 pixel (shows drop shadow off the client area) and sets client back color to black.
        /// </summary>
        /// <param name="form">The form.</param>
        public static void ExtendFrameIntoClientArea(Form form)
        {
            // A top margin of -1 is passed as the only margin; the summary above describes its
            // effect as a drop shadow outside the client area.
            Margin m = new Margin { Top = -1 };
            ParseHResult(ExtendFrameIntoClientArea(form.Handle, ref m));
            // A black background is what DWM shows as glass in the extended frame.
            form.BackColor = Color.Black;
        }

        /// <summary>
        /// Gets current window colorization color (Desktop Window Manager color).
        /// </summary>
        /// <returns>Color Desktop Window Manager is using to render window borders.</returns>
        public static Color GetColorizationColor()
        {
            bool isOpaque;
            int color;
            ParseHResult(GetColorizationColor(out color, out isOpaque));
            return Color.FromArgb(color);
        }

        /// <summary>
        /// Determines whether colorization is transparent for this theme.
        /// </summary>
        public static bool IsColorizationTransparent()
        {
            bool isOpaque;
            int color;
            ParseHResult(GetColorizationColor(out color, out isOpaque));
            return !isOpaque;
        }

        /// <summary>
        /// Sets color used by Desktop Window Manager (DWM) to render window borders.
        /// </summary>
        /// <param name="color">System.Drawing.Color to use for borders.</param>
        public static void SetColorizationColor(Color color)
        {
            var blurOpaque = !IsColorizationTransparent();
            var c = GetColorizationColor();
            // Keeps the current colorization alpha and replaces only the RGB channels.
            c = Color.FromArgb(c.A, color);
            ParseHResult(SetColorizationColor(c.ToArgb(), !blurOpaque));
        }

        /// <summary>
        /// Sets color (including alpha channel) used by Desktop Window Manager (DWM) to render window borders.
        /// </summary>
        /// <param name="color">Color to use for borders.</param>
        /// <param name="alpha">Opacity (alpha) to for the color.</param>
        public static void SetColorizationColor(Color color, byte alpha)
        {
            var blurOpaque = !IsColorizationTransparent();
            ParseHResult(SetColorizationColor(Color.FromArgb(alpha, color).ToArgb(), !blurOpaque));
        }

        private static void EnableBlurBehindWindow(Control control, bool enable, IntPtr region, bool transitionOnMaximized)
        {
            // The TransitionMaximized flag is always set, so the value of TransitionOnMaximized is
            // always applied.
            BlurBehind blurBehind = new BlurBehind
                {
                    Flags = (BlurBehind.Settings.Enable | BlurBehind.Settings.TransitionMaximized),
                    Enable = enable,
                    TransitionOnMaximized = transitionOnMaximized,
                };
            // A region is passed only when blur is being enabled and a non-zero handle was
            // supplied; otherwise blur covers the whole window.
            if ((enable) && (region.ToInt32() != 0))
            {
                blurBehind.Flags |= BlurBehind.Settings.Region;
                blurBehind.Region = region;
            }
            ParseHResult(EnableBlurBehindWindow(control.Handle, ref blurBehind));
        }

        /// <summary>
        /// Enables or disables blur behind the control.
        /// </summary>
        /// <param name="enable">A value indicating whether to enable blur.</param>
        /// <param name="control">Control to enable/disable blur for.</param>
        public static void EnableBlurBehindWindow(Control control, bool enable)
        {
            // Creating graphics here forces the control's handle to be created before
            // control.Handle is used further on.
            control.CreateGraphics();
            control.BackColor = Color.Black;
            EnableBlurBehindWindow(control, enable, IntPtr.Zero, false);
        }

        /// <summary>
        /// Enables or disables blur behind the control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="region">The region.</param>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public static void EnableBlurBehindWindow(Control control, Region region, bool enable)
        {
            Graphics g = control.CreateGraphics();
            control.BackColor = Color.Black;
            EnableBlurBehindWindow(control, enable, region.GetHrgn(g), false);
        }

        /// <summary>
        /// Enables the transparent form.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public static void EnableTransparentForm(Control control, bool enable)
        {
            // The 1x1 region lies off-client at -1,-1, so blur is enabled with almost no blurred
            // area.
            EnableBlurBehindWindow(control, new Region(new Rectangle(-1, -1, 1, 1)), enable);
        }
        #endregion
        #region Static methods

        /// <summary>
        /// Registers thumbnail representation of <c>caller</c> form to avialable areas of the <c>host</c> form Windows taskbar item preview (similarly to Windows Tabs).
        /// </summary>
        /// <param name="caller">The form which has to be represented by thumbnail in the Windows taskbar item preview.</param>
        /// <param name="hostForm">The form to which taskbar item preview the thumbnail has to be attached.</param>
        /// <returns>Unique identifier of thumbnail relationship.</returns>
        public static int RegisterThumbnail(Form caller, Form hostForm)
        {
            // The host handle is passed first because DwmRegisterThumbnail takes the destination
            // window before the source.
            return RegisterThumbnail(hostForm.Handle, caller.Handle);
        }

        /// <summary>
        /// Unregisters previously registered thumbnail.
        /// </summary>
        /// <param name="id">Unique identifier of thumbnail realtionship obtained from <c>RegisterThumbnailPreview</c>.</param>
        public static void UnregisterThumbnail(int id)
        {
            ParseHResult(UnregisterThumbnail((IntPtr)id));
        }

        /// <summary>
        /// Updates properties of thumbnail for specified thumbnail id.
        /// </summary>
        /// <param name="id">Tumbnail id.</param>
        /// <param name="opacity">Thumbnail opacity.</param>
        /// <param name="nonClientArea">Displays non client area of the caller form (such as tabs) as part of the thumbnail.</param>
        /// <param name="caller">Thumbnail source rectangle. (0,0,0,0) - displays entire caller form. Allows for thumbnail based zoom.</param>
        /// <param name="hostForm">Thumbnail destination rectangle.</param>
        public static void UpdateThumbnailProperties(int id, byte opacity, bool nonClientArea, Rectangle caller, Rectangle hostForm)
        {
            ThumbnailProperties thumbnailProperties = new ThumbnailProperties();
            thumbnailProperties.Flags = ThumbnailProperties.Settings.RectangleDestination | ThumbnailProperties.Settings.Opacity | ThumbnailProperties.Settings.Visible | ThumbnailProperties.Settings.SourceClientAreaOnly;
            // An empty source rectangle leaves the RectangleSource flag unset, so the whole caller
            // window is shown as the thumbnail.
            if (caller.Width != 0 && caller.Height != 0)
                thumbnailProperties.Flags |= ThumbnailProperties.Settings.RectangleSource;
            thumbnailProperties.Opacity = opacity;
            thumbnailProperties.Visible = true;
            thumbnailProperties.Source = caller;
            thumbnailProperties.Destination = hostForm;
            thumbnailProperties.ClientAreaOnly = !nonClientArea;
            ParseHResult(UpdateThumbnailProperties((IntPtr)id, ref thumbnailProperties));
        }

        /// <summary>
        /// Updates properties of thumbnail for specified thumbnail id (source rectangle will be equal to caller form size).
        /// </summary>
        /// <param name="id">Tumbnail id.</param>
        /// <param name="opacity">Thumbnail opacity.</param>
        /// <param name="nonClientArea">Displays non client area of the caller form (such as tabs) as part of the thumbnail.</param>
        /// <param name="hostForm">Thumbnail destination rectangle.</param>
        public static void UpdateThumbnailProperties(int id, byte opacity, bool nonClientArea, Rectangle hostForm)
        {
            UpdateThumbnailProperties(id, opacity, nonClientArea, new Rectangle(), hostForm);
        }

        /// <summary>
        /// Gets for thumbnail source size for specified relationship id.
        /// </summary>
        /// <param name="id">Tumbnail id.</param>
        /// <returns>Size of the thumbnail source window.</returns>
        public static Size QueryThumbnailSourceSize(int id)
        {
            Size size;
            ParseHResult(QueryThumbnailSourceSize((IntPtr)id, out size));
            return size;
        }

        /// <summary>
        /// Enables/disables system's Multimedia Class Schedule Service.
        /// </summary>
        /// <param name="enable">A value determining whether service has to be enabled/disabled.</param>
        public static void EnableMultimediaClassScheduleService(bool enable)
        {
            ParseHResult(EnableMultimediaClassScheduleService(ref enable));
        }
        #endregion
    }
}
