/*
 * Draws themed Windows Forms pieces (list selections, hover fills, buttons, check marks, text
 * boxes and drop-down arrows) and converts sizes between 96-DPI design units and device pixels.
 * Each renderer takes a scale factor and a zoomed copy of the shared static BasicStyle from one
 * Control, Graphics or IGraphics context. Zoomed styles are cached per scale factor, and the
 * BasicStyle setter empties that cache. SetStyle builds a light or dark definition and installs it
 * through that setter. The static Scale and Descale helpers use the same rule as the constructor:
 * device DPI divided by BaseDpi, plus AdditionalZoom.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Utils;
using static GarreTix.Common.Drawing.DrawingUtils;

namespace GarreTix.Common.Gui.Rendering
{
    public class ApplicationRenderer
    {
        /// <summary>
        /// Scale factor for this instance, set by every constructor from the context it is given;
        /// it sizes pen widths and arrow insets.
        /// </summary>
        private float zoom = 1;
        /// <summary>
        /// Zoomed style for this instance, taken from the shared cache, so instances with the same
        /// scale factor share one style object.
        /// </summary>
        private ApplicationStyle style;

        /// <summary>
        /// Design DPI at which the scale factor is 1; 120 DPI gives 120 / 96 = 1.25 before
        /// AdditionalZoom is added.
        /// </summary>
        public const float BaseDpi = 96;

        /// <summary>
        /// Part and state ids passed to VisualStyleRenderer for the COMBOBOX and Edit classes when
        /// the system theme draws the control.
        /// </summary>
        private const int ComboBoxDropDownButtonRightPart = 6;
        private const int ComboBoxNormalState = 1;
        private const int ComboBoxPressedState = 3;
        private const int EditBorderNoScrollPart = 6;
        private const int EditNormalState = 1;
        private const int EditHotState = 2;
        private const int EditFocusedState = 3;
        
        /// <summary>
        /// The zoom and the style come from the same context, so a UserControl resolves both
        /// through its parent form's DPI.
        /// </summary>
        public ApplicationRenderer(Control context)
        {
            zoom = GetScaleFactor(context);
            style = GetStyle(context);
        }
        
        public ApplicationRenderer(Graphics context)
        {
            zoom = GetScaleFactor(context);
            style = GetStyle(context);
        }
        
        public ApplicationRenderer(IGraphics context)
        {
            zoom = GetScaleFactor(context);
            style = GetStyle(context);
        }

        /// <summary>
        /// Uses DeviceDpi of the control itself as the DPI value, while the scale factor may come
        /// from the parent form.
        /// </summary>
        public static ApplicationStyle GetStyle(Control context)
        { 
            return GetStyle(GetScaleFactor(context), context.DeviceDpi);
        }
        
        public static ApplicationStyle GetStyle(IGraphics context)
        { 
            return GetStyle(GetScaleFactor(context), (int)context.DpiY);
        }

        public static ApplicationStyle GetStyle(Graphics context)
        {
            return GetStyle(GetScaleFactor(context), (int)context.DpiY);
        }

        /// <summary>
        /// Cache is keyed by zoom only, so the devideDpi of the first call for a given zoom is the
        /// one baked into the cached style; later calls with the same zoom and another DPI get that
        /// same object.
        /// </summary>
        public static ApplicationStyle GetStyle(float zoom, int devideDpi)
        {
            if (!zoomedStyles.ContainsKey(zoom))
            {
                // Copies the unzoomed base style so ZoomStyle never changes BasicStyle itself.
                ApplicationStyle style = new ApplicationStyle(basicStyle);
                
                style.ZoomStyle(zoom, devideDpi);
                
                zoomedStyles.Add(zoom, style);
            }

            return zoomedStyles[zoom];
        }
        
        /// <summary>
        /// Added to every scale factor computed in this class; at 144 DPI with 0.25 the factor is
        /// 1.5 + 0.25 = 1.75.
        /// </summary>
        private static float additionalZoom = 0f;
        public static float AdditionalZoom { get => additionalZoom; set => additionalZoom = value; }
        
        private static ApplicationStyle basicStyle = new ApplicationStyle();

        public static ApplicationStyle BasicStyle
        {
            get => basicStyle;
            // Clearing the cache makes the next GetStyle call rebuild zoomed copies from the new
            // base; renderers already created keep their old style field.
            set { basicStyle = value; zoomedStyles.Clear(); }
        }

        /// <summary>
        /// Shared by all threads and renderers with no locking; GetStyle checks and adds in two
        /// steps.
        /// </summary>
        static Dictionary<float, ApplicationStyle> zoomedStyles = new Dictionary<float, ApplicationStyle>();

        public static ApplicationRenderer GetRenderer(Control context)
        {
            return new ApplicationRenderer(context);
        }
        
        public static ApplicationRenderer GetRenderer(Graphics context)
        {
            return new ApplicationRenderer(context);
        }
        
        public static ApplicationRenderer GetRenderer(IGraphics context)
        {
            return new ApplicationRenderer(context);
        }

        /// <summary>
        /// Draws a rounded gradient fill and a narrow marker bar on its left edge; a zero width or
        /// height returns at once because the gradient brush needs a non-empty rectangle.
        /// </summary>
        public void DrawMainListSelection(Graphics g, Rectangle bounds)
        {
            if (bounds.Width == 0 || bounds.Height == 0) return;
            // The brush is built from the full bounds before the shrink below, so the gradient
            // still spans the whole rectangle.
            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(bounds, basicStyle.ListSelectionColor1, basicStyle.ListSelectionColor2, LinearGradientMode.Vertical))
            {
                // Shrinks by one pixel so the filled path ends inside the original bounds rather
                // than one pixel past them.
                bounds.Width--;
                bounds.Height--;
                
                g.FillPath(gradientBrush, DrawingUtils.GetRoundRectPath(bounds, basicStyle.ListItemRounding ?? basicStyle.DefaultRounding));
                
                using (var b = new SolidBrush(basicStyle.ActiveItemMarkerColor))
                {
                    // Marker is 2 pixels wide, starting one pixel in and inset 4 pixels top and
                    // bottom; with a height of 20, the shrunk height is 19 and the bar is 11
                    // pixels tall at Y + 4.
                    g.FillPath(b,
                        DrawingUtils.GetRoundRectPath(new Rectangle(bounds.X + 1, bounds.Y + 4, 2, bounds.Height - 8), basicStyle.ListItemRounding ?? basicStyle.DefaultRounding));
                }
            }
        }
    
        /// <summary>
        /// Same shape as DrawMainListSelection but with the inactive gradient colors.
        /// </summary>
        public void DrawInactiveMainListSelection(Graphics g, Rectangle bounds)
        {
            if (bounds.Width == 0 || bounds.Height == 0) return;
            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(bounds, basicStyle.InactiveListSelectionColor1, basicStyle.InactiveListSelectionColor2, LinearGradientMode.Vertical))
            {
                bounds.Width--;
                bounds.Height--;
                
                g.FillPath(gradientBrush, DrawingUtils.GetRoundRectPath(bounds, basicStyle.ListItemRounding ?? basicStyle.DefaultRounding));
                
                using (var b = new SolidBrush(basicStyle.ActiveItemMarkerColor))
                {
                    g.FillPath(b,
                        DrawingUtils.GetRoundRectPath( new Rectangle(bounds.X + 1, bounds.Y + 4, 2, bounds.Height - 8), basicStyle.ListItemRounding ?? basicStyle.DefaultRounding));    
                }
            }
        }
        
        /// <summary>
        /// Plain rectangular gradient fill, with no rounding and no marker bar.
        /// </summary>
        public void DrawListSelection(Graphics g, Rectangle bounds)
        {
            if (bounds.Width == 0 || bounds.Height == 0) return;
            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(bounds, basicStyle.ListSelectionColor1, basicStyle.ListSelectionColor2, LinearGradientMode.Vertical))
            {
                g.FillRectangle(gradientBrush, bounds);
            }
        }
        
        public void DrawInactiveListSelection(Graphics g, Rectangle bounds)
        {
            if (bounds.Width == 0 || bounds.Height == 0) return;
            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(bounds, basicStyle.InactiveListSelectionColor1, basicStyle.InactiveListSelectionColor2, LinearGradientMode.Vertical))
            {
                g.FillRectangle(gradientBrush, bounds);
            }
        }

        /// <summary>
        /// Colors come from BasicStyle, while the rounding comes from this instance's zoomed style.
        /// </summary>
        public void DrawListHover(Graphics g, Rectangle bounds)
        {
            if (bounds.Width == 0 || bounds.Height == 0) return;
            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(bounds, basicStyle.HoverColor1, basicStyle.HoverColor2, LinearGradientMode.Vertical))
            {
                var rounding = style.ListItemRounding ?? style.DefaultRounding;
                // A rounding of zero takes the plain rectangle path instead of a rounded one.
                if (rounding == 0)
                    g.FillRectangle(gradientBrush, bounds);
                else
                    DrawingUtils.FillRoundRectangle(g, gradientBrush, bounds, rounding);
            }
        }
        
        /// <summary>
        /// Fills an ellipse inscribed in bounds with the hover gradient.
        /// </summary>
        public void DrawRadioHover(Graphics g, Rectangle bounds)
        {
            if (bounds.Width == 0 || bounds.Height == 0) return;
            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(bounds, basicStyle.HoverColor1, basicStyle.HoverColor2, LinearGradientMode.Vertical))
            {
                g.FillEllipse(gradientBrush, bounds);
            }
        }

        public void DrawButtonHover(Graphics g, Rectangle bounds)
        {
            if (bounds.Width == 0 || bounds.Height == 0) return;
            // The gradient rectangle is one pixel smaller than bounds in each direction, while the
            // path below uses the full bounds.
            using (var gradientBrush = new LinearGradientBrush(new Rectangle(bounds.Location, new Size(bounds.Width - 1, bounds.Height - 1)), basicStyle.ButtonHoverColor1, basicStyle.ButtonHoverColor2, LinearGradientMode.Vertical))
            {
                var path = GetRoundRectPath(bounds, style.DefaultRounding);
                g.FillPath(gradientBrush, path);
            }
        }
        
        /// <summary>
        /// Solid fill plus a border whose width grows with the zoom, one pixel at scale 1.
        /// </summary>
        public void DrawButtonPressed(Graphics g, Rectangle bounds)
        {
            if (bounds.Width == 0 || bounds.Height == 0) return;
            using (var gradientBrush = new SolidBrush(basicStyle.PressedButton.BackgroundColor))
            {
                var path = GetRoundRectPath(bounds, style.DefaultRounding);
                g.FillPath(gradientBrush, path);
                g.DrawPath(new Pen(style.PressedButton.BorderColor, 1 * zoom), path);
            }
        }

        /// <summary>
        /// Gradient fill from the button background colors, then a border of width 1 * zoom around
        /// the same rounded path.
        /// </summary>
        public void DrawButton(Graphics g, Rectangle bounds)
        {
            if (bounds.Width == 0 || bounds.Height == 0) return;
            using (var gradientBrush = new LinearGradientBrush(new Rectangle(bounds.Location, new Size(bounds.Width - 1, bounds.Height - 1)), basicStyle.ButtonBackgroundColor1, basicStyle.ButtonBackgroundColor2, LinearGradientMode.Vertical))
            {
                var path = GetRoundRectPath(bounds, style.DefaultRounding);
                g.FillPath(gradientBrush, path);
                g.DrawPath(new Pen(style.ButtonBorderColor, 1 * zoom), path);
            }
        }
        
        /// <summary>
        /// Unlike the other fills, this has no empty-bounds check; r is one pixel smaller so the
        /// border drawn with DrawRectangle stays inside bounds.
        /// </summary>
        public void DrawButtonDragHover(Graphics g, Rectangle bounds)
        {
            var r = new Rectangle(bounds.Location, new Size(bounds.Width - 1, bounds.Height - 1));
            using (var gradientBrush = new LinearGradientBrush(r, basicStyle.DragHoverColor1, basicStyle.DragHoverColor2, LinearGradientMode.Vertical))
            {
                g.FillRectangle(gradientBrush, r);    
                g.DrawRectangle(new Pen(style.DragHoverBorderColor, 1 * zoom), r);        
            }
        }

        /// <summary>
        /// Converts a raw DPI into a scale factor; 192 DPI with AdditionalZoom 0 gives 2.
        /// </summary>
        public static float GetScaleFactor(int dpi)
        {
            return dpi / BaseDpi + additionalZoom;
        }
        
        /// <summary>
        /// Ratio of the parent form's DPI to the control's own DPI; a form at 144 with a control at
        /// 96 gives 1.5, and any control that is not a UserControl, or has no parent form, gives 1.
        /// </summary>
        public static float GetFontScaleFixFactor(Control context)
        {
            if (context is null) return 1;
            var source = context;
            if (context is UserControl uc) source = uc.ParentForm ?? context;
           
            return (float)source.DeviceDpi / context.DeviceDpi;
        }
        
        /// <summary>
        /// A UserControl is measured through its parent form when it has one, so its content scales
        /// like the form's; a null context gives 1 with no AdditionalZoom.
        /// </summary>
        public static float GetScaleFactor(Control context)
        {
            if (context is null) return 1;
            if (context is UserControl uc)
                context = uc.ParentForm ?? context;
           
            return (float)context.DeviceDpi / BaseDpi + additionalZoom;
        }
        
        /// <summary>
        /// Uses the vertical DPI of the Graphics, so the same scale factor applies to both axes.
        /// </summary>
        public static float GetScaleFactor(System.Drawing.Graphics context)
        {
            if (context is null) return 1;
            return context.DpiY / BaseDpi + additionalZoom;
        }
        
        public static float GetScaleFactor(IGraphics context)
        {
            if (context is null) return 1;
            return context.DpiY / BaseDpi + additionalZoom;
        }
        
        /// <summary>
        /// A null context returns 1, not a DPI value.
        /// </summary>
        public static int GetDpi(Control context)
        {
            if (context is null) return 1;
            return context.DeviceDpi;
        }
        
        public static int GetDpi(Graphics context)
        {
            if (context is null) return 1;
            return (int)context.DpiY;
        }
        
        public static int GetDpi(IGraphics context)
        {
            if (context is null) return 1;
            return (int)context.DpiY;
        }


        /// <summary>
        /// The scale factor is read from g here, not from the instance zoom, so pen width follows
        /// the surface being drawn.
        /// </summary>
        public void DrawButtonSelection(Graphics g, Rectangle bounds)
        {
            float dpi = GetScaleFactor(g);
            var r = new Rectangle(bounds.Location, new Size(bounds.Width - 1, bounds.Height - 1));
            using (var gradientBrush = new LinearGradientBrush(r, style.ButtonHoverColor1, style.ButtonHoverColor2, LinearGradientMode.Vertical))
            {
                using (var pen = new Pen(style.ButtonHoverBorderColor, 1 * dpi))
                {
                    // Ribbon rounding falls back to DefaultRounding; zero selects the plain
                    // rectangle fill and border.
                    var rounding = style.RibbonItemRounding ?? style.DefaultRounding;
                    if (rounding == 0)
                    {
                        g.FillRectangle(gradientBrush, r);
                        g.DrawRectangle(pen, r);
                    }
                    else
                    {
                        DrawingUtils.FillRoundRectangle(g, gradientBrush, r, rounding);
                        DrawingUtils.DrawRoundRectangle(g, pen, r, rounding);
                    }
                }
            }
        }

        public void DrawMenuSelection(Graphics g, Rectangle bounds)
        {
            float dpi = GetScaleFactor(g);
            // Pulls the highlight 4 scaled pixels in from each side; at scale 1.5 that is 6 pixels
            // per side.
            bounds = bounds.DeflateRectangle(new Padding((int)(4 * dpi), 0, (int)(4 * dpi), 0));
            var r = new Rectangle(bounds.Location, new Size(bounds.Width - 1, bounds.Height - 1));

            // Narrow items can end up with no area after the deflate; a width of 10 at scale 1.5
            // leaves -2, so r is -3 wide and nothing is drawn.
            if (r.Width <= 0 || r.Height <= 0) return;
            
            using (var gradientBrush = new LinearGradientBrush(r, style.MenuHoverColor1, style.MenuHoverColor2, LinearGradientMode.Vertical))
            {
                using (var pen = new Pen(style.MenuHoverBorderColor, 1 * dpi))
                {
                    // Only the fill is drawn here, flat or rounded depending on the menu rounding.
                    var rounding = style.MenuItemRounding ?? style.DefaultRounding;
                    if (rounding == 0)
                    {
                        g.FillRectangle(gradientBrush, r);
                    }
                    else
                    {
                        DrawingUtils.FillRoundRectangle(g, gradientBrush, r, rounding);
                    }
                }
            }
        }

        /// <summary>
        /// Draws a filled circle centred in bounds; a given color is used for both the fill and the
        /// outline.
        /// </summary>
        public void DrawRadioCheck(Graphics g, Rectangle bounds, int deflate = 2, Color? color = null)
        {
            var size = Math.Min(bounds.Width, bounds.Height);
            // Centres a square of the shorter side; bounds of 20 by 16 give a 16-pixel square
            // offset 2 pixels to the right.
            var r = new Rectangle(bounds.X + (bounds.Width - size) / 2, bounds.Y + (bounds.Height - size) / 2, size, size);
            // Shrinks the square by deflate on every side, so the example above with deflate 2
            // becomes 12 by 12 at X + 4, Y + 2.
            r.Inflate(-deflate, -deflate);

            g.FillEllipse(new SolidBrush(color ?? style.CheckSymbolColor), r);    
            // With no color given, the outline is black at alpha 80 over the style's check fill.
            g.DrawEllipse(new Pen(color ?? Color.FromArgb(80, Color.Black), 1 * zoom), r);
        }
        
        /// <summary>
        /// The gradient runs over bounds, and the border width is 1 * zoom.
        /// </summary>
        public void DrawCheckedButton(Graphics g, Rectangle bounds)
        {
            var path = GetRoundRectPath(bounds, style.DefaultRounding);
            g.FillPath(new LinearGradientBrush(bounds, basicStyle.CheckedColor1, basicStyle.CheckedColor2, LinearGradientMode.Vertical), path);
            g.DrawPath(new Pen(style.CheckedBorderColor, 1 * zoom), path);
        }

        /// <summary>
        /// Picks white or black caption text: from the system dark-mode flag when accent colors are
        /// not supported, otherwise from how dark the window's immersive color is.
        /// </summary>
        public static Color GetForeColorForCaption()
        {
            if (!Win32.SupportAccentColors)
            {
                if (Win32.IsSystemDarkModeEnabled())
                    return Color.White;
                else
                    return Color.Black;
            }

            try
            {
                if (Win32.GetWindowImmersiveColor().IsDarkColor()) 
                    return Color.White;
                else
                    return Color.Black;    
            }
            catch
            {
                // Any failure reading the immersive color falls back to black text.
                return Color.Black;
            }
        }

        /// <summary>
        /// Returns the window's immersive color, a fixed RGB color when accent colors are not
        /// supported, or the ActiveCaption system color if reading fails.
        /// </summary>
        public static Color GetAccentColor()
        {
            if (!Win32.SupportAccentColors)
            {
                return Color.FromArgb(44, 80, 140);
            }
            
            try
            {
                return Win32.GetWindowImmersiveColor();
            }
            catch
            {
                return SystemColors.ActiveCaption ;
            }
        }
        
        /// <summary>
        /// The palette is applied before the assignment, and assigning BasicStyle clears the zoom
        /// cache, so renderers created afterwards use the new colors.
        /// </summary>
        public static void SetStyle(bool isDarkMode)
        {
            var style = isDarkMode ? DarkStyleDefinition.Create() : LightStyleDefinition.Create();
            WorkspacePalette.Apply(style);
            BasicStyle = style;
        }
        
        /// <summary>
        /// Uses the themed COMBOBOX drop-down part when visual styles are on and the style asks for
        /// the system theme; otherwise fills a small down triangle.
        /// </summary>
        public void DrawDropDown(Graphics g, Rectangle dropDownButtonBounds, bool isHover, bool isFocused, bool isPressed, 
            Color? backgroundColor = null, Color? borderColor = null)
        {
            if (Application.RenderWithVisualStyles && basicStyle.TextBoxUseSystemTheme)
            {
                // Hover selects the pressed state; every other case uses the normal state.
                var renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(
                    "COMBOBOX", 
                    ComboBoxDropDownButtonRightPart,
                    isHover ? ComboBoxPressedState : ComboBoxNormalState);
                renderer.DrawBackground(g, dropDownButtonBounds);
            }
            else
            {
                // Shrinks the button area by 10 scaled pixels on every side, then fits a 2:1 box
                // centred in it, so the triangle is twice as wide as it is tall.
                var arrowArea = DrawingUtils.InflateRectangle(dropDownButtonBounds, -10f * zoom);
                var points = ShapeLibrary.GetDownTrianglePoints(DrawingUtils.GetBoundsWithinBounds(new SizeF(2, 1), arrowArea, true, ContentAlignment.MiddleCenter));
                // An explicit borderColor overrides the hover and normal border colors.
                using (var brush = new SolidBrush(borderColor ?? (isHover ? basicStyle.TextBoxHoverBorderColor : basicStyle.TextBoxBorderColor)))
                {
                    g.FillPolygon(brush, points);
                }
            }
        }
        
        /// <summary>
        /// Draws the text box frame and returns the background color used, so callers can paint
        /// their content to match; the themed path returns Color.Transparent because the theme
        /// painted the background.
        /// </summary>
        public Color DrawTextBox(Graphics g, Rectangle bounds, bool isHover, bool isFocused, Color? backgroundColor = null, Color? borderColor = null)
        {
            if (Application.RenderWithVisualStyles && basicStyle.TextBoxUseSystemTheme)
            {
                System.Windows.Forms.VisualStyles.VisualStyleRenderer renderer;
                // In the themed path focus takes priority over hover.
                if (isFocused)
                    renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer("Edit", EditBorderNoScrollPart, EditFocusedState);
                else if (isHover)
                    renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer("Edit", EditBorderNoScrollPart, EditHotState);
                else                
                    renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer("Edit", EditBorderNoScrollPart, EditNormalState);
                
                renderer.DrawBackground(g, bounds);

                return Color.Transparent;
            }
            else
            {
                // An explicit color overrides the style, and hover is checked before focus;
                // focused and normal boxes share TextBoxBackgroundColor.
                var c = backgroundColor ?? (isHover ? basicStyle.TextBoxHoverBackgroundColor : isFocused ? basicStyle.TextBoxBackgroundColor : basicStyle.TextBoxBackgroundColor);
                // With no explicit border, hover beats focus, and the focused color shows only
                // when the box is not hovered.
                var borderC = borderColor ?? (isHover ? basicStyle.TextBoxHoverBorderColor : isFocused ? basicStyle.TextBoxFocusedBorderColor : basicStyle.TextBoxBorderColor);

                // DrawRectangle covers width + 1 pixels, so shrinking by one keeps the border
                // inside bounds.
                bounds.Width--;
                bounds.Height--;
                
                using (var pen = new Pen(borderC))
                using (var brush = new SolidBrush(c))
                {
                    g.FillRectangle(brush, bounds);
                    g.DrawRectangle(pen, bounds);
                }
                return c;
            }
        }

        /// <summary>
        /// Returns a new Zoomer built from the control.
        /// </summary>
        public static Zoomer GetScaled(Control context)
        {
            return new Zoomer(context);
        }
        
        public static Zoomer GetScaled(Graphics g)
        {
            return new Zoomer(g);
        }

        /// <summary>
        /// Scales a design value to device pixels and truncates; 5 at 144 DPI gives 7.5, which
        /// becomes 7.
        /// </summary>
        public static int Scale(int value, Control context)
        {
            if (context is null) return value;
            int dpi = context.DeviceDpi;;
            // A UserControl uses its parent form's DPI when it has one, as GetScaleFactor does.
            if (context is UserControl uc)
                dpi = uc.ParentForm?.DeviceDpi ?? dpi;
           
            var zoom = (context is null ? 1 : (float)dpi / BaseDpi) + additionalZoom;
            return (int)(value * zoom);
        }
        
        public static int Scale(int value, Graphics context)
        {
            if (context is null) return value;
           
            var zoom = (context is null ? 1 : (float)context.DpiY / BaseDpi) + additionalZoom;
            return (int)(value * zoom);
        }
        
        public static int Scale(int value, IGraphics context)
        {
            if (context is null) return value;
           
            var zoom = (context is null ? 1 : (float)context.DpiY / BaseDpi) + additionalZoom;
            return (int)(value * zoom);
        }
        
        /// <summary>
        /// Adds AdditionalZoom to the given factor before multiplying, then truncates toward zero.
        /// </summary>
        public static int Scale(int value, float scaleZoom)
        {
            return (int)(value * (scaleZoom + additionalZoom));
        }
        
        /// <summary>
        /// Scales from a raw DPI value; 10 at 120 DPI gives 12.5, which becomes 12.
        /// </summary>
        public static int ScaleD(int value, int dpi)
        {
            var zoom = (float)dpi / BaseDpi + additionalZoom;
            return (int)(value * zoom);
        }
        
        /// <summary>
        /// This overload and the Size, Point and Rectangle overloads below use the control's own
        /// DeviceDpi, not its parent form's, and truncate each component.
        /// </summary>
        public static Padding Scale(Padding value, Control context)
        {
            if (context is null) return value;
            var zoom = (float)context.DeviceDpi / BaseDpi + additionalZoom;
            return new((int)(value.Left * zoom), (int)(value.Top * zoom), (int)(value.Right * zoom), (int)(value.Bottom * zoom));
        }
        
        public static SizeF Scale(SizeF value, Control context)
        {
            if (context is null) return value;
            var zoom = (float)context.DeviceDpi / BaseDpi + additionalZoom;
            return new((float)(value.Width * zoom), (float)(value.Height * zoom));
        }
        
        public static Size Scale(Size value, Control context)
        {
            if (context is null) return value;
            var zoom = (float)context.DeviceDpi / BaseDpi + additionalZoom;
            return new((int)(value.Width * zoom), (int)(value.Height * zoom));
        }
        
        public static Point Scale(Point value, Control context)
        {
            if (context is null) return value;
            var zoom = (float)context.DeviceDpi / BaseDpi + additionalZoom;
            return new((int)(value.X * zoom), (int)(value.Y * zoom));
        }
        
        /// <summary>
        /// Inverse of Scale; with a zoom of 0 the division gives infinity or NaN.
        /// </summary>
        public static SizeF Descale(SizeF value, Control context)
        {
            if (context is null) return value;
            var zoom = (float)context.DeviceDpi / BaseDpi + additionalZoom;
            return new((float)(value.Width / zoom), (float)(value.Height / zoom));
        }
                
        /// <summary>
        /// Truncation makes the round trip lossy: 10 at 1.5 descales to 6.67, which becomes 6, and
        /// 6 scales back to 9.
        /// </summary>
        public static Size Descale(Size value, Control context)
        {
            if (context is null) return value;
            var zoom = (float)context.DeviceDpi / BaseDpi + additionalZoom;
            return new((int)(value.Width / zoom), (int)(value.Height / zoom));
        }
        
        public static Rectangle Scale(Rectangle value, Control context)
        {
            if (context is null) return value;
            var zoom = (float)context.DeviceDpi / BaseDpi + additionalZoom;
            return new((int)(value.X * zoom), (int)(value.Y * zoom), (int)(value.Width * zoom), (int)(value.Height * zoom));
        }

        /// <summary>
        /// Keeps fractional results because no integer cast is applied.
        /// </summary>
        public static RectangleF Scale(RectangleF value, Control context)
        {
            if (context is null) return value;
            var zoom = (float)context.DeviceDpi / BaseDpi + additionalZoom;
            return new(value.X * zoom, value.Y * zoom, value.Width * zoom, value.Height * zoom);
        }

        /// <summary>
        /// The fill and border pick hover or normal colors from the zoomed style; the clicked flag
        /// does not change anything drawn here.
        /// </summary>
        public void DrawCheckBox(Graphics g, Rectangle checkBounds, bool isChecked, bool hover, bool clicked)
        {
            var path = GetRoundRectPath(checkBounds, style.DefaultRounding);
            if (hover)
            {
                g.FillPath(new SolidBrush(style.ButtonHoverColor1), path);
            }
            else
            {
                g.FillPath(new SolidBrush(style.ButtonBackgroundColor1), path);
            }
            
            if (hover)
            {
                g.DrawPath(new Pen(style.ButtonHoverBorderColor), path);
            }
            else
            {
                g.DrawPath(new Pen(style.ButtonBorderColor), path);
            }
            
            if (isChecked)
            {
                // Passes 4 scaled by the instance zoom plus AdditionalZoom; at zoom 1.5 with no
                // AdditionalZoom that is 6.
                DrawingUtils.DrawCheck(g, checkBounds, Scale(4, zoom), null);
            }
        }
    
        /// <summary>
        /// Draws only the check mark, with the same scaled value as DrawCheckBox and no box behind
        /// it.
        /// </summary>
        public void DrawCheckSymbol(Graphics g, Rectangle checkBounds)
        {
            DrawingUtils.DrawCheck(g, checkBounds, Scale(4, zoom), null);
        }
        
        /// <summary>
        /// Draws only a rounded border around checkBounds, with no fill and no check mark.
        /// </summary>
        public void DrawCheckedMenuIcon(Graphics g, Rectangle checkBounds)
        {
            var path = GetRoundRectPath(checkBounds, style.DefaultRounding);
            g.DrawPath(new Pen(style.CheckedBorderColor, 1 * zoom), path);
        }
    }
}
