using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Rendering;
using GarreTix.Localization;
using ElleRen.Svg;

namespace GarreTix.Controls.Buttons
{
    /// <summary>
    /// Button that draws determinate or marquee progress over its own face and ignores mouse
    /// presses while InProgress is true. Paint state is kept in isHover, isClicked and
    /// isClickedOver; StartProgress clears all three so a press interrupted by StartProgress does
    /// not leave the face drawn pressed.
    /// </summary>
    public class ProgressButton : UserControl, ILocalizableControl
    {
        bool useDefaultTheme = true;
        bool useSystemTheme = true;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool UseDefaultTheme
        {
            get
            {
                return useDefaultTheme;
            }
            set
            {
                useDefaultTheme = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool UseSystemTheme
        {
            get
            {
                return useSystemTheme;
            }
            set
            {
                useSystemTheme = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Style Style { get; set; } = new Style();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Renderer Renderer
        {
            get
            {
                return this.renderer;
            }
            set
            {
                this.renderer = value;
            }
        }

        /// <summary>
        /// Gets whether or not the button is clicked.
        /// </summary>
        public bool IsClicked
        {
            get
            {
                return this.isClicked;
            }
        }

        /// <summary>
        /// Gets the item information for the button
        /// </summary>
        public Item Item
        {
            // Lazily created so that every delegating property (Text, Icon, ShowText, ShowIcon,
            // tooltips) works before anything else touches the item; a new item shows both text
            // and icon.
            get
            {
                if (this.item == null)
                {
                    this.item = new Item();
                    this.item.ShowText = true;
                    this.item.ShowIcon = true;
                }
                
                return this.item;
            }
        }
        
        /// <summary>
        /// Gets/sets the button type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ButtonType ButtonType { get; set; }

        /// <summary>
        /// Gets/sets the text for the button
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            // Text lives on Item.Caption rather than in the base Control text, so the caption the
            // renderer draws and LocalizationKey always agree.
            get
            {
                return Item.Caption;
            }
            set
            {
                Item.Caption = value;
            }
        }

        /// <summary>
        /// Gets/sets the picture for the toolbar button item
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AnyImage Icon
        {
            get
            {
                return this.Item.Icon;
            }
            set
            {
                this.Item.Icon = value;
            }
        }

        /// <summary>
        /// Gets/sets the tooltip hover text for the toolbar button item
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ToolTipText
        {
            get
            {
                return this.Item.ToolTipText;
            }
            set
            {
                this.Item.ToolTipText = value;
            }
        }
        
        /// <summary>
        /// Gets/sets the tooltip title for the toolbar button item
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ToolTipTitle
        {
            get
            {
                return this.Item.ToolTipTitle;
            }
            set
            {
                this.Item.ToolTipTitle = value;
            }
        }
        
        /// <summary>
        /// Gets/sets the visibility of the button's text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowText
        {
            get
            {
                return this.Item.ShowText;
            }
            set
            {
                this.Item.ShowText = value;
            }
        }
        
        /// <summary>
        /// Gets/sets the visibility of the button's icon.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowIcon
        {
            get
            {
                return this.Item.ShowIcon;
            }
            set
            {
                this.Item.ShowIcon = value;
            }
        }
        
        /// <summary>
        /// Gets/sets the position of the button's text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Drawing.ContentAlignment TextAlignment
        {
            get
            {
                return this.Style.TextAlignment;
            }
            set
            {
                this.Style.TextAlignment = value;
            }
        }

        /// <summary>
        /// Gets/sets the color of the button border (when not using the default color scheme).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
            }
        }

        /// <summary>
        /// Gets/sets the current progress value shown by the button.
        /// Note that this value is only relevant when you are "in progress" (see <see cref="InProgress" />)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public double Progress
        {
            get
            {
                return this.progress;
            }
            set
            {
                this.progress = value;
            }
        }

        /// <summary>
        /// Only StartProgress and StopProgress change this flag; while it is true, OnMouseDown and
        /// OnMouseUp return early and OnPaint passes false for hover and pressed.
        /// </summary>
        bool inProgress = false;
        /// <summary>
        /// Gets whether or not the button is showing progress or completion.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool InProgress
        {
            get
            {
                return inProgress;
            }
            private set
            {
                inProgress = value;
            }
        }

        bool isMarqueeProgress;
        /// <summary>
        /// Gets/sets whether or not the button uses "marquee" mode progress, i.e. 
        /// the "percent complete" progress is unknown and the progress indicator will move 
        /// back-and-forth infinitely until the progress is complete. 
        /// Note that this mode is only relevant when you are "in progress" (see <see cref="InProgress" />)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsMarqueeProgress
        {
            get
            {
                return isMarqueeProgress;
            }
            set
            {
                isMarqueeProgress = value;
            }
        }
        
        /// <summary>
        /// Gets/sets the padding for the menu toolbar buttons.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Padding ScaledPadding { get; private set; }

        Renderer renderer;
        bool isHover;          // mouse is hovering
        bool isClickedOver;    // form is open and mouse is hovering
        bool isClicked;        // form is open
        Item item;             // the actual item to draw
        Color borderColor = SystemColors.ButtonShadow;
        DateTime progressStart;
        double progress;
        Timer progressTimer;

        public string LocalizationKey
        {
            // The caption doubles as the localization key, so changing Text also changes the key
            // used to look up translations.
            get { return this.Item.Caption; }
        }

        public ProgressButton()
        {
            InitializeComponent();

            this.DoubleBuffered = true;
            // Scaling is done by hand in CalculateLayout from DeviceDpi, so automatic form scaling
            // is turned off to avoid scaling twice.
            this.AutoScaleMode = AutoScaleMode.None;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The renderer is filled in from the application default only if none was assigned, so
            // a renderer set before load is kept; until then OnPaint draws nothing.
            if (this.Renderer == null)
                Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (Visible)
            {
                // Layout is computed from the current size and font only when the control becomes
                // visible or is resized.
                UpdateLayout();
            }
        }
        
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Clicks during progress are swallowed before the base handler, so MouseDown and Click
            // events never fire while InProgress.
            if (this.inProgress)
                return;

            base.OnMouseDown(e);

            this.isClicked = true;
            this.isClickedOver = true;
            Invalidate();
            // Update forces an immediate repaint so the pressed look appears before any work the
            // click handler starts.
            Update();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            var oldIsClickedOver = this.isClickedOver;

            // isClickedOver tracks a held button being dragged in or out of the control; with no
            // button held it is always false.
            if (e.Button != MouseButtons.None)
            {
                this.isClickedOver = ClientRectangle.Contains(e.Location);
            }
            else
            {
                this.isClickedOver = false;
            }

            // Repaint only when the pressed-over state actually flips, to avoid a repaint on every
            // mouse move.
            if (oldIsClickedOver != this.isClickedOver)
            {
                Invalidate();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            this.isHover = true;
            Invalidate();
            Update();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            this.isHover = false;
            Invalidate();
            Update();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Matches OnMouseDown: a release during progress is ignored, so no Click is raised.
            if (this.inProgress)
                return;

            base.OnMouseUp(e);

            this.isClickedOver = ClientRectangle.Contains(e.Location);
            this.isClicked = false;
            this.isClickedOver = false;

            Invalidate();
            Update();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (Renderer == null)
                return;

            var graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

            // Width-1 and Height-1 keep the right and bottom edges of outlines inside the client
            // area.
            Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);

            // Phase of a one-second animation cycle since StartProgress, in the range 0 to just
            // under 1. Example: 2350 ms elapsed gives ms = 350 and val = 0.35.
            var ms = Math.Abs(DateTime.Now.Subtract(progressStart).TotalMilliseconds % 1000);
            var val = (double)(ms / 1000);

            if (this.ButtonType == ButtonType.BetterToolbar)
            {
                Renderer.RenderProgressButton(this, graphics, Item, this.progress, val, this.isMarqueeProgress, this.inProgress, bounds, this.Style, !this.inProgress && this.isHover, !this.inProgress && this.isClicked);
            }
            else if (this.ButtonType == ButtonType.Classic)
            {
                // The system visual style renderer is used only off Mono and when visual styles
                // are enabled. It is chosen when the system theme is requested explicitly, or when
                // the default theme is on and the basic style asks for the system look; every
                // other case falls through to the custom drawing.
                if (!Framework.IsRunningOnMono() && Application.RenderWithVisualStyles)
                {
                    if ((useSystemTheme && !useDefaultTheme) || (useDefaultTheme && ApplicationRenderer.BasicStyle.TextBoxUseSystemTheme))
                    {
                        DrawSystemButton(graphics, bounds, val);
                        return;
                    }
                }

                DrawCustomButton(graphics, bounds, val);
            }
        }

        void DrawSystemButton(Graphics g, Rectangle bounds, double animation)
        {
            VisualStyleRenderer renderer;

            if (IsClicked)
                renderer = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Pressed);
            else if (isHover)
                renderer = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Hot);
            else if (Focused)
                renderer = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Normal);
            else
                renderer = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Normal);

            renderer.DrawBackground(g, bounds);
            // Progress is drawn 4 px inside the frame, and content is drawn after it so the
            // caption stays readable over the bar.
            Renderer.RenderProgress(this, g, DrawingUtils.InflateRectangle(bounds, -4), progress, animation, isMarqueeProgress, inProgress);
            Renderer.RenderButtonContent(this, g, item, bounds, this.Style);
        }

        void DrawCustomButton(Graphics g, Rectangle bounds, double animation)
        {
            // Shrinking by one more pixel keeps the pen-drawn border fully visible, because
            // DrawRectangle draws one pixel beyond the width and height.
            bounds.Width--;
            bounds.Height--;
            Color backgroundColor = GetBackgroundColor();
            Color foreColor = GetForeColor();
            using (Pen borderPen = new Pen(GetBorderColor()))
            {
                using (SolidBrush backgroundColorBrush = new SolidBrush(backgroundColor))
                {
                    g.FillRectangle(backgroundColorBrush, bounds);
                    g.DrawRectangle(borderPen, bounds);
                }
            }

            if (Focused)
            {
                using (var focusPen = new Pen(this.ForeColor, 1.0f) { DashStyle = DashStyle.Dash })
                {
                    g.DrawRectangle(focusPen, DrawingUtils.InflateRectangle(bounds, -4));
                }
            }
            Renderer.RenderProgress(this, g, DrawingUtils.InflateRectangle(bounds, -4), progress, animation, isMarqueeProgress, inProgress);
            Renderer.RenderButtonContent(this, g, item, bounds, this.Style);
        }

        Color GetBorderColor()
        {
            if (useDefaultTheme)
            {
                if (isHover)
                    return ApplicationRenderer.BasicStyle.TextBoxHoverBorderColor;
                else if (Focused)
                    return ApplicationRenderer.BasicStyle.TextBoxFocusedBorderColor;
                return ApplicationRenderer.BasicStyle.TextBoxBorderColor;
            }

            return borderColor;
        }

        Color GetBackgroundColor()
        {
            if (useDefaultTheme)
            {
                if (isHover)
                    return ApplicationRenderer.BasicStyle.ButtonHoverColor1;
                else if (Focused)
                    return ApplicationRenderer.BasicStyle.ButtonBackgroundColor1;
                return ApplicationRenderer.BasicStyle.ButtonBackgroundColor1;
            }

            return BackColor;
        }

        Color GetForeColor()
        {
            if (useDefaultTheme)
            {
                if (isHover)
                    return ApplicationRenderer.BasicStyle.ButtonHoverForeColor;
                return ApplicationRenderer.BasicStyle.ButtonForeColor;
            }

            return ForeColor;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            UpdateLayout();
            Invalidate();
            Update();
        }

        void UpdateLayout()
        {
            using (Graphics g = CreateGraphics())
            {
                CalculateLayout(g);
            }
        }

        void CalculateLayout(Graphics g)
        {
            if (item == null)
                return;
            
            // Scale factor relative to 96 DPI; for example, 144 DPI gives 1.5, so the 6 px icon
            // gap becomes 9 px.
            float dpi = this.DeviceDpi / 96.0f;

            // Get pixel-scaled padding
            ScaledPadding = ScalingHelper.ZoomPadding(Padding, dpi);

            // Get the font zooming factor, so that the adjustable font size setting works.
            float fontZoom = ScalingHelper.GetFontZoom(this);

            var containerFont = ScalingHelper.ZoomFont(Style.Font, fontZoom);
            // An item font overrides the style font; when the item font zooms to null, the
            // container font is used.
            var itemFont = ScalingHelper.ZoomFont(item.Font, fontZoom) ?? containerFont;

            SizeF textSize = g.MeasureString(item.Caption, itemFont);
            // Icon side length equals the padded inner height, so the icon is square and
            // vertically centred. Example: Height 30 with vertical padding 8 gives a 22 px icon at
            // y = 4.
            int textHeight = Height - ScaledPadding.Vertical;
            int spaceBetweenIconAndText = (int)(6f * dpi);
            Rectangle layoutRectangle = new Rectangle(0, 0, Width, Height);

            // Layout the icon location
            int totalWidth = ScaledPadding.Left;
            if (item.ShowIcon && Icon != null)
            {
                item.IconBounds = new Rectangle(
                    layoutRectangle.X + totalWidth,
                    layoutRectangle.Y + (layoutRectangle.Height - textHeight) / 2,
                    textHeight,
                    textHeight);
                // The gap after the icon is added only when text follows it.
                totalWidth += item.IconBounds.Width + (item.ShowText ? spaceBetweenIconAndText : 0);
            }
            else
            {
                // A zero-size icon rectangle still anchors the text start at the left padding.
                item.IconBounds = new Rectangle(
                    layoutRectangle.X + totalWidth,
                    layoutRectangle.Y,
                    0,
                    0);
            }

            // Layout the text location
            if (item.ShowText)
            {
                int textBoundsWidth = (int)(textSize.Width + 1);
                int textBoundsX = layoutRectangle.X + totalWidth;
                // Text bounds stretch to the right padding rather than the measured width, leaving
                // alignment within that area to Style.TextAlignment.
                item.TextBounds = new Rectangle(
                    textBoundsX,
                    layoutRectangle.Y + ScaledPadding.Top,
                    layoutRectangle.Width - textBoundsX - ScaledPadding.Right,
                    layoutRectangle.Height - ScaledPadding.Vertical);
                totalWidth += textBoundsWidth;
            }
            totalWidth += ScaledPadding.Right;

            // Layout the entire item bounds
            item.Bounds = layoutRectangle;
        }

        /// <summary>
        /// Starts the progress bar (the button will draw the progress bar).
        /// The button will start in "marquee" mode (if isMarquee is true) or zero percent progress mode.
        /// </summary>
        /// <param name="marquee">true to start in marquee mode, otherwise a progress percentage is shown</param>
        /// <remarks>
        /// In marquee mode, the progress bar has no milestones - it just moves back-and-forth continuously.
        /// The usual pattern is to call <see cref="StartProgress(bool)"/> with marquee set to true, indicating
        /// that you don't know how long the progress will take to complete. ("Marquee mode")
        /// 
        /// After your operation is complete and you have known milestones, you can call <see cref="StartProgress(bool)"/> again
        /// with marquee set to false to reset the progress bar (start at zero percent progress).
        /// 
        /// After you have this known milestone, you can call <see cref="ReportProgress(double)"/> at regular intervals
        /// to show a percentage complete. (Don't call it too frequently or the UI will be slowed down.)
        /// 
        /// Note that the button doesn't block (this isn't a modal operation) so it can be used in conjunction with
        /// an asynchronous calculation; there is no point in calling Invalidate() or Refresh() on a button in progress.
        /// 
        /// Most of the time you need a button with progress, use the button like this:
        /// 
        /// void Button_Click(object sender, EventArgs e)
        /// {
        ///     StartProgress(true);
        ///     // ... (possibly asynchronous) operation that takes an unknown span of time
        ///     StartProgress(false);
        ///     // ... operation reports percentage step 1
        ///     ReportProgress(1);
        ///     // ... operation reports percentage step 2
        ///     ReportProgress(2);
        ///     ... etc (but limit updates to no more than 20 or so per second)
        ///     // ... operation reports the 100% complete step and should make the button react to the complete event, eg. form is now closed/open, changes are saved, etc.
        ///     // ...
        ///     StopProgress();
        /// }
        /// </remarks>
        public void StartProgress(bool marquee = false)
        {
            // Restarting the clock resets the marquee phase used by OnPaint.
            this.progressStart = DateTime.Now;
            this.isHover = false;
            this.isClicked = false;
            this.isClickedOver = false;
            Progress = 0;
            InProgress = true;
            IsMarqueeProgress = marquee;
            // The 25 ms timer only invalidates, giving about 40 repaints a second to drive the
            // marquee animation.
            this.progressTimer.Start();
            Invalidate();
        }

        /// <summary>
        /// Reports the completion progress of the button. When you call <see cref="StopProgress"/>, the button stops reporting progress.
        /// </summary>
        /// <param name="progress"></param>
        /// <remarks>
        /// Before you can call ReportProgress, you must call <see cref="StartProgress(bool)"/> and pass 'false' to reset the progress bar into 'known milestones' mode.
        /// Do not call this method faster than roughly 20 times per second. (i.e. don't loop through a few hundred operations and call ReportProgress every time),
        /// the user interface may not be able to keep up!
        /// When your entire operation is complete, call <see cref="StopProgress"/>.
        /// </remarks>
        public void ReportProgress(double progress)
        {
            Progress = progress;
            Invalidate();
        }

        /// <summary>
        /// Signals that the progress is stopped (either successfully or with failure). The button stops showing the progress indicator and will react normally to user input.
        /// </summary>
        /// <remarks>
        /// Always call this method when your background operation is complete. It is ok to call this method multiple times.
        /// </remarks>
        public void StopProgress()
        {
            // Stopping twice is harmless: the values are only reset again, and stopping a stopped
            // timer has no effect.
            Progress = 0;
            InProgress = false;
            this.progressTimer.Stop();
            Invalidate();
        }

        private void ProgressTimer_Tick(object sender, EventArgs e)
        {
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressTimer
            // 
            this.progressTimer.Interval = 25;
            this.progressTimer.Tick += new System.EventHandler(this.ProgressTimer_Tick);
            // 
            // ProgressButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ResumeLayout(false);

        }

        Control.ControlCollection ILocalizableControl.Controls { get { return base.Controls; } }

        #endregion

        private System.ComponentModel.IContainer components = null;
    }
}
