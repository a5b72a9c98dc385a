/*
 * Draws a floating toolbar of command buttons next to the selected diagram element and routes
 * mouse and number-key input to those buttons. CalculateButtons lays the buttons out in rows from
 * the toolbar's location and also works out PanelBounds and the close square; setting Location
 * reruns it, and so does UpdateLayout. Draw paints a shadowed frame, the panel, an optional
 * description strip, the buttons and the close button. A button's Click result decides whether the
 * toolbar then runs the button's command through the diagram control's processor and refreshes the
 * selection. PlaceContextBar picks a screen position around the selected element, away from its
 * name and the screen edges.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Diagramming;
using ElleRen.Core.DiagramRendering;
using System.Collections.ObjectModel;
using ElleRen.Core.CommandProcessing;
using ElleRen.DiagramControl;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.MetaModel;
using System.Windows.Forms;
using ElleRen.Properties;
using GarreTix.Controls.Base;

namespace ElleRen
{
    /// <summary>
    /// A button carrying one allowed transition. Its Click runs the command itself with the
    /// transition as argument and returns false, so the toolbar does not execute the command a
    /// second time without arguments.
    /// </summary>
    public class ContextToolbarTransitionButton : ContextToolbarButtonBase<AllowedTransition>, IContextToolbarButton
    {
        private AllowedTransition transition;

        public AllowedTransition Transition
        {
            get { return transition; }
            private set { transition = value; }
        }

        public ContextToolbarTransitionButton(string text, Image icon, AllowedTransition transition, CommandDefinition command)
            : base(text, icon, command)
        {
            this.transition = transition;
        }

        public override bool Click()
        {
            this.Execute(new CommandArgument(this.transition));
            return false;
        }
    }

    public class ContextToolbar
    {
        private SimDiagramControl diagramControl;
        private Image closeIcon = Resources.Properties.Resources.Close;

        private bool visible = true;
        private bool autoSize = true;
        private int buttonSize = 20;

        private bool isCloseHover = false;
        /// <summary>
        /// Square of side closeSize at the panel's top-right corner. CalculateButtons sets it,
        /// MouseMove hit-tests it and DrawCloseButton paints it.
        /// </summary>
        private Rectangle closeBounds;

        private IContextToolbarButton hoverButton = null;
        private bool showDescription;
        private List<IContextToolbarButton> buttons = new List<IContextToolbarButton>();
        /// <summary>
        /// Height of the strip under the buttons where the hovered button's text appears.
        /// CalculateButtons also adds it to the panel height.
        /// </summary>
        private int descriptionHeight = 20;
        private int closeSize = 12;

        private Point location;
        /// <summary>
        /// Only its top-left corner feeds the layout; the Location setter keeps its size and moves
        /// its origin.
        /// </summary>
        private Rectangle bounds;
        private Font textFont;

        public SimDiagramControl DiagramControl
        {
            get { return diagramControl; }
            private set { diagramControl = value; }
        }

        public bool MenuOpen { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public bool AutoSize
        {
            get { return autoSize; }
            set { autoSize = value; }
        }

        public bool IsMouseDown { get; set; }

        public IContextToolbarButton HoverButton
        {
            get { return hoverButton; }
            private set { hoverButton = value; }
        }

        public Point Location
        {
            get { return location; }
            // Moving the toolbar re-lays out every button at once, so buttons added later only get
            // bounds after UpdateLayout or the next Location change.
            set { location = value; bounds = new Rectangle(value, bounds.Size); CalculateButtons(); }
        }

        public int ButtonSize
        {
            get { return buttonSize; }
            set { buttonSize = value; }
        }

        public Rectangle Bounds
        {
            get
            {
                // The outer frame is PanelBounds, made descriptionHeight taller while a
                // description shows. While a button is hovered it is also at least as wide as that
                // button's text, plus 10. Example: a panel 100 wide with text 130 wide gives 140,
                // and text 60 wide gives 110, because the 10 is added either way.
                int heightAdjust = 0;
                if (showDescription)
                {
                    heightAdjust = descriptionHeight;
                }
                Rectangle returnRectangle = this.PanelBounds;
                returnRectangle.Height += heightAdjust;

                if (hoverButton != null)
                {
                    // The text is measured with a Graphics for the parent form's window, using the
                    // toolbar's own text font.
                    int textWidth = (int)Graphics.FromHwnd(this.diagramControl.ParentForm.Handle).MeasureString(hoverButton.Text, this.textFont).Width;
                    returnRectangle.Width = Math.Max(returnRectangle.Width, textWidth) + 10;
                }
                return returnRectangle;
            }
            private set { bounds = value; CalculateButtons(); }
        }

        /// <summary>
        /// Covers the button rows, the close-button room and the description strip. Only
        /// CalculateButtons sets it, so it is empty until the first layout.
        /// </summary>
        public Rectangle PanelBounds
        {
            get;
            private set;
        }

        public ReadOnlyCollection<IContextToolbarButton> Buttons
        {
            get
            {
                return buttons.AsReadOnly();
            }
        }

        public int DescriptionHeight
        {
            get { return descriptionHeight; }
            set { descriptionHeight = value; }
        }

        public int CloseSize
        {
            get { return closeSize; }
            set { closeSize = value; }
        }

        public Font TextFont
        {
            get { return textFont; }
            set { textFont = value; }
        }

        public ContextToolbar(SimDiagramControl control)
        {
            this.IsMouseDown = false;
            this.MenuOpen = false;
            this.diagramControl = control;
            // Regular-style copy of the control's font. Zoom replaces it and Dispose releases it.
            this.textFont = new Font(control.Font, FontStyle.Regular);
        }

        public void Draw(PaintEventArgs e)
        {
            // Nothing is painted while AllowedToDisplay is false. The visible field is not checked
            // here.
            if (!AllowedToDisplay)
                return;

            IGraphics g = new GdiGraphics(e.Graphics);
            // The caller's interpolation mode is saved here and restored at the end, so later
            // painting on the same paint-event Graphics keeps its setting.
            InterpolationMode imode = g.InterpolationMode;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            GraphicsPath path = new GraphicsPath();
            // Painting order matters. The shadow and frame go first, then the description strip,
            // then the panel over it, then the buttons and the close button on top.
            path.AddRectangle(DrawingUtils.InflateRectangle(this.Bounds, 4));
            DrawingUtils.DrawPathShadow(g, path, new Point(1, 1), 5, Color.FromArgb(200, 80, 80, 80));
            g.DrawRectangle(new Pen(Color.FromArgb(80, 230, 230, 230), 5), this.Bounds);
            g.DrawRectangle(new Pen(Color.FromArgb(230, Color.Black), 1), this.Bounds);

            if (showDescription)
            {
                this.DrawDescription(g);
            }

            this.DrawPanel(g);

            this.DrawButtons(e);
            this.DrawCloseButton(g);
            g.InterpolationMode = imode;
        }

        private void DrawCloseButton(IGraphics g)
        {
            if (isCloseHover)
            {
                // When hovered, the close button gets a red vertical-gradient disc behind the
                // icon. In both cases the icon is drawn 4 pixels inside the square.
                g.FillEllipse(new LinearGradientBrush(closeBounds, Color.FromArgb(150, Color.Red), Color.Red, LinearGradientMode.Vertical), closeBounds);
                g.DrawImage(closeIcon, DrawingUtils.InflateRectangle(closeBounds, -4));
            }
            else
            {
                g.DrawImage(closeIcon, DrawingUtils.InflateRectangle(closeBounds, -4));
            }
        }

        private void DrawPanel(IGraphics g)
        {
            Rectangle panelBounds = this.PanelBounds;
            // The gradient runs from and to the same translucent colour, so the panel is filled
            // flat.
            g.FillRectangle(new LinearGradientBrush(panelBounds, Color.FromArgb(200, Color.WhiteSmoke), Color.FromArgb(200, Color.WhiteSmoke),
                LinearGradientMode.Vertical), panelBounds);
            g.DrawRectangle(Pens.DarkGray, panelBounds);
        }

        private void CalculateButtons()
        {
            // Buttons are placed left to right, starting 5 pixels in and 3 down, as buttonSize
            // squares with 2-pixel gaps. A button with BreakLineAfter set ends its row, and the
            // next row starts buttonSize + 4 lower. Example: with origin (100,50) and size 20,
            // three buttons sit at x 105, 127 and 149, and maxX ends at 171.
            int baseX = bounds.Left + 5;
            int nextx = baseX;
            int nextY = bounds.Top + 3;
            int maxX = 0;
            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].Bounds = new Rectangle(nextx, nextY, buttonSize, buttonSize);
                nextx += buttonSize + 2;
                // maxX tracks the right end, including the trailing 2-pixel gap, of the widest row
                // so far.
                maxX = Math.Max(nextx, maxX);
                if (buttons[i].BreakLineAfter)
                {
                    maxX = Math.Max(nextx, maxX);
                    nextx = baseX;
                    nextY += buttonSize + 4;
                }
            }
            // The width reaches maxX plus room for the close square. The height runs to the
            // current row's top plus descriptionHeight. Example: origin (100,50), three size-20
            // buttons in one row, close 12 and description 20 give width 171 - 100 + 12 = 83 and
            // height 53 + 20 - 50 = 23.
            this.PanelBounds = new Rectangle(bounds.Left, bounds.Top, maxX - bounds.Left + closeSize, nextY + descriptionHeight - bounds.Top);
            // Keeps the close square inside the panel's top-right corner.
            closeBounds = new Rectangle(this.PanelBounds.Right - closeSize, this.PanelBounds.Top, closeSize, closeSize);
        }

        private void DrawButtons(PaintEventArgs e)
        {
            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].Draw(e, buttons[i] == hoverButton);
            }

            // Key hints go on top of the already drawn buttons, using the raw Graphics.
            if (ShowAllShortcutKeys)
                DrawShortcutKeys(e.Graphics);
        }

        /// <summary>
        /// Each button of the first two rows shows the number key that uses it (1 to 9, then 0;
        /// the second row's with Shift).
        /// </summary>
        private void DrawShortcutKeys(Graphics g)
        {
            using (Font font = new Font(SystemFonts.DefaultFont.FontFamily, 7f, FontStyle.Bold))
            {
                for (int row = 0; row < 2; row++)
                {
                    List<IContextToolbarButton> rowButtons = GetRow(row);
                    // Only the first ten buttons of each row get a label, one for each number key.
                    for (int i = 0; i < rowButtons.Count && i < 10; i++)
                    {
                        // (i + 1) % 10 makes the tenth button show 0, so a row reads 1 to 9 and
                        // then 0. Second-row labels get a one-character prefix.
                        string key = (row == 1 ? "\u21e7" : "") + ((i + 1) % 10);
                        Rectangle b = rowButtons[i].Bounds;
                        // A white box 10 pixels wide per character sits at the button's top-left,
                        // so the label stays readable over the icon.
                        g.FillRectangle(Brushes.White, b.Left, b.Top, 10 * key.Length, 10);
                        g.DrawString(key, font, Brushes.Black, b.Left, b.Top - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Whether the toolbar may show now; it is not drawn while nothing is selected.
        /// </summary>
        public bool AllowedToDisplay { get; set; } = true;

        /// <summary>
        /// While set (a modifier key is held), the buttons show the number keys that use them.
        /// </summary>
        public bool ShowAllShortcutKeys { get; set; }

        /// <summary>
        /// The toolbar with its shadow and close button: the part of the canvas it paints.
        /// </summary>
        public Rectangle OutlineBounds => Rectangle.Union(Rectangle.Inflate(this.Bounds, 4, 4), closeBounds);

        /// <summary>
        /// Uses the button at the index of the first row (the number keys 1 to 9 and 0).
        /// </summary>
        public void UseButton(int index)
        {
            UseButtonOfRow(0, index);
        }

        /// <summary>
        /// Uses the button at the index of the second row (Shift with the number keys).
        /// </summary>
        public void UseButtonFromSecondRow(int index)
        {
            UseButtonOfRow(1, index);
        }

        private void UseButtonOfRow(int row, int index)
        {
            List<IContextToolbarButton> rowButtons = GetRow(row);
            // Indices outside the row are ignored, for example a key pressed for a button the row
            // does not have.
            if (index < 0 || index >= rowButtons.Count)
                return;

            IContextToolbarButton button = rowButtons[index];
            // Follows the same contract as MouseUp: true means the toolbar runs the command
            // without arguments, signals a selection change and repaints. Unlike MouseUp, the
            // selection element is not rechecked afterwards.
            if (button.Click())
            {
                button.Execute();
                diagramControl.InvokeSelectedItemsChange();
                diagramControl.Invalidate();
            }
        }

        /// <summary>
        /// The buttons of a row: rows end at the buttons that break the line after them.
        /// </summary>
        private List<IContextToolbarButton> GetRow(int row)
        {
            // A button's row number is the count of BreakLineAfter flags before it, which matches
            // the CalculateButtons layout. Example: if the flag is on the third of five buttons,
            // row 0 holds buttons 1 to 3 and row 1 holds 4 and 5. A row past the last one gives an
            // empty list.
            List<IContextToolbarButton> result = new List<IContextToolbarButton>();
            int current = 0;
            foreach (IContextToolbarButton button in buttons)
            {
                if (current == row)
                    result.Add(button);
                if (button.BreakLineAfter)
                    current++;
            }
            return result;
        }

        /// <summary>
        /// Removes every button (the toolbar is filled again for a changed selection).
        /// </summary>
        public void ClearButtons()
        {
            buttons.Clear();
            // Clearing hoverButton stops a removed button from staying highlighted or being
            // measured in Bounds.
            hoverButton = null;
        }

        public void Dispose()
        {
            // After this, TextFont is null.
            textFont?.Dispose();
            textFont = null;
        }

        private void DrawDescription(IGraphics g)
        {
            // The panel's rounded outline is cut out of the clip, so the grey fill lands only
            // outside the panel, mainly on the strip below it. The previous clip is put back at
            // the end.
            Region oldClip = g.Clip;
            g.SetClip(DrawingUtils.GetRoundRectPath(this.PanelBounds, 4), CombineMode.Exclude);

            Rectangle rect = this.Bounds;
            g.FillRectangle(new SolidBrush(Color.FromArgb(230, Color.FromArgb(160, 160, 160))), rect);
            // The description text is left-aligned and vertically centred in the bottom
            // descriptionHeight pixels of Bounds.
            Rectangle rectDesc = new Rectangle(rect.Left, rect.Bottom - descriptionHeight, rect.Width, descriptionHeight);
            StringFormat sf = new StringFormat() { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center };
            g.DrawString(hoverButton.Text, this.TextFont, Brushes.Black, rectDesc, sf);
            g.Clip = oldClip;
        }

        public bool MouseDown(MouseEventArgs e)
        {
            // A press while the close square is hovered hides the toolbar and repaints. Returning
            // true tells the caller the toolbar took the press. A press on any button is also
            // claimed, but the action waits for MouseUp.
            if (isCloseHover)
            {
                this.visible = false;
                this.diagramControl.Invalidate();
                return true;
            }
            foreach (IContextToolbarButton button in this.buttons)
            {
                if (button.Bounds.Contains(e.Location))
                {
                    return true;
                }
            }
            return false;
        }

        public bool MouseUp(MouseEventArgs e)
        {
            // While MenuOpen is set, the next release only clears it and is consumed.
            if (this.MenuOpen)
            {
                this.MenuOpen = false;
                return true;
            }
            foreach (IContextToolbarButton button in this.buttons)
            {
                if (button.Bounds.Contains(e.Location))
                {
                    // If Click returns true, the toolbar runs the button's command without
                    // arguments, signals a selection change and repaints. If it returns false, the
                    // button acted itself. Either way the release is consumed.
                    bool closeToolbar = button.Click();
                    if (closeToolbar)
                    {
                        hoverButton = button;
                        button.Execute();
                        diagramControl.InvokeSelectedItemsChange();
                        diagramControl.Invalidate();
                        // After the command, a selected element that is no longer among the
                        // diagram's elements is dropped from the selection. One that remains is
                        // assigned to itself again through the Selection setter.
                        if (!diagramControl.Diagram.AllElements.Contains(diagramControl.Selection.Element))
                        {
                            diagramControl.Selection.Element = null;
                        }
                        if (diagramControl.Selection.Element != null)
                        {
                            diagramControl.Selection.Element = diagramControl.Selection.Element;
                        }
                        return true;
                    }
                    return true;
                }
            }
            // A release away from every button ends the press, but it is still claimed while a
            // button is hovered.
            this.IsMouseDown = false;
            if (hoverButton != null)
            {
                return true;
            }
            return false;
        }

        public bool MouseMove(MouseEventArgs e)
        {
            // The close square takes precedence over the buttons. Over a button, the area is
            // invalidated both before and after the description and hover turn on. Bounds grows
            // with them, so both the old and the new frame get repainted.
            if (closeBounds.Contains(e.Location))
            {
                isCloseHover = true;
                Invalidate();
            }
            else
            {
                if (isCloseHover)
                {
                    this.isCloseHover = false;
                    Invalidate();
                }
                foreach (IContextToolbarButton button in this.buttons)
                {
                    if (button.Bounds.Contains(e.Location))
                    {
                        Invalidate();
                        showDescription = true;
                        hoverButton = button;
                        Invalidate();
                        return true;
                    }
                }
            }
            // This point is reached away from all buttons and also over the close square. Hover
            // and description are cleared, and false lets the caller handle the move.
            if (showDescription)
            {
                Invalidate();
            }
            this.hoverButton = null;
            showDescription = false;
            return false;
        }

        private void Invalidate()
        {
            // The repainted area is Bounds grown by 8 pixels, which takes in the 4-pixel inflated
            // shadow and the wide frame pen.
            this.diagramControl.Invalidate(DrawingUtils.InflateRectangle(this.Bounds, 8));
        }
        public void MouseLeave(MouseEventArgs e)
        {
            // Invalidating before clearing the hover keeps the widened, description-tall Bounds
            // inside the repainted area.
            Invalidate();
            this.hoverButton = null;
            showDescription = false;
            isCloseHover = false;
        }

        public void UpdateLayout()
        {
            CalculateButtons();
        }

        public void AddButton(IContextToolbarButton button)
        {
            // Execute reaches the command processor through ParentToolbar.DiagramControl, so every
            // button needs its parent set here.
            button.ParentToolbar = this;
            this.buttons.Add(button);
        }

        public void Zoom(float zoom)
        {
            // Sizes are multiplied in place, so calls compound and truncate: zoom 1.5 twice turns
            // buttonSize 20 into 30, then 45. The font is scaled by zoom times the control's
            // relative DPI. Layout is only redone by UpdateLayout or a Location change.
            buttonSize = (int)(buttonSize * zoom);
            descriptionHeight = (int)(descriptionHeight * zoom);
            textFont = GarreTix.Common.Utils.ScalingHelper.ZoomFont(textFont, zoom * GarreTix.Common.Utils.ScalingHelper.GetRelativeDpi(diagramControl.DeviceDpi));
            closeSize = (int)(closeSize * zoom);
        }

        public void PlaceContextBar(DiagramDrawer drawer, Size screenSize, DiagramSelectionController selection)
        {
            // With no selected element the toolbar is hidden and its location left unchanged.
            if (selection.Element == null)
            {
                visible = false;
                return;
            }
            // The default position is 20 pixels below the element's rotated selection bounds, in
            // screen coordinates.
            Rectangle elementBounds = drawer.RectangleToScreen(selection.Element.SelectionBoundsAfterRotation);
            Point newPoint = new Point(elementBounds.X, elementBounds.Bottom + 20);
            // If the element lies wholly outside a test rectangle that starts 10 pixels above and
            // left of the screen, the toolbar is parked far off the canvas rather than hidden.
            if (!elementBounds.IntersectsWith(new Rectangle(-10, -10, screenSize.Width + 10, screenSize.Height + 10)))
            {
                Location = new Point(-1000, -1000);
                return;
            }
            // Past the left edge, the toolbar moves to the element's right; past the right edge,
            // it moves to the element's left. In both cases it is centred vertically. Example:
            // element y 100 and height 60 with panel height 30 give y = 100 + 15 = 115.
            if (newPoint.X < 0)
            {
                newPoint.X = (elementBounds.Right + 10);
                newPoint.Y = elementBounds.Y + (elementBounds.Height - this.PanelBounds.Height) / 2;
            }
            else if (newPoint.X + this.PanelBounds.Width > screenSize.Width)
            {
                newPoint.X = (elementBounds.Left - this.PanelBounds.Width - 10);
                newPoint.Y = elementBounds.Y + (elementBounds.Height - this.PanelBounds.Height) / 2;
            }
            Rectangle elementNameBounds = drawer.RectangleToScreen(selection.Element.NameBounds);
            // If the toolbar would cover the element's name, it drops to 10 pixels below the name.
            if (elementNameBounds.IntersectsWith(new Rectangle(newPoint, this.PanelBounds.Size)))
            {
                newPoint.Y = elementNameBounds.Bottom + 10;
            }
            // If it runs off the bottom, the toolbar goes above the element, 20 pixels up, aligned
            // with the element's left edge.
            if (newPoint.Y + this.PanelBounds.Height > screenSize.Height)
            {
                newPoint = new Point(elementBounds.X, elementBounds.Y - PanelBounds.Height - 20);
            }
            if (newPoint.Y < 0)
            {
                // If it is still above the screen, it goes beside the element at a centred y
                // clamped to 0 through the screen height. It takes the left side if there is room,
                // otherwise the right, otherwise (5,5).
                int middleY = Math.Min(Math.Max(elementBounds.Y + (elementBounds.Height / 2) - (this.PanelBounds.Height / 2), 0), screenSize.Height);

                if (elementBounds.X - this.PanelBounds.Width - 5 > 0)
                {
                    newPoint = new Point(elementBounds.X - this.PanelBounds.Width - 5, middleY);
                }
                else if (elementBounds.Right + this.PanelBounds.Width + 5 < screenSize.Width)
                {
                    newPoint = new Point(elementBounds.Right + 5, middleY);
                }
                else
                {
                    newPoint = new Point(5, 5);
                }
            }
            // A final horizontal clamp keeps 10 pixels from either screen edge.
            if (newPoint.X < 0)
            {
                newPoint.X = 10;
            }
            else if (newPoint.X + this.PanelBounds.Width > screenSize.Width)
            {
                newPoint.X = screenSize.Width - this.PanelBounds.Width - 10;
            }
            // Positions beyond ±100000 are not applied and the previous location stays. Applying
            // one re-lays out the buttons through the Location setter.
            if (newPoint.X > -100000 && newPoint.Y > -100000 && newPoint.X < 100000 && newPoint.Y < 100000)
            {
                Location = newPoint;
            }
        }
    }

    /// <summary>
    /// The inherited Click returns true, so the toolbar runs this button's command with no
    /// arguments.
    /// </summary>
    public class ContextToolbarButton : ContextToolbarButtonBase<object>, IContextToolbarButton
    {
        public ContextToolbarButton(string text, Image icon, CommandDefinition command)
            : base(text, icon, command)
        {
        }

        public ContextToolbarButton(string text, CommandDefinition command)
            : base(text, command)
        {
        }
    }

    public abstract class ContextToolbarButtonBase<T>
    {
        private ContextToolbar parentToolbar;

        private string text;

        private Image icon;
        protected CommandDefinition command;
        private Rectangle bounds;
        private bool breakLineAfter;

        public ContextToolbar ParentToolbar
        {
            get { return parentToolbar; }
            set { parentToolbar = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public Image Icon
        {
            get { return icon; }
            set { icon = value; }
        }

        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        public bool BreakLineAfter
        {
            get { return breakLineAfter; }
            set { breakLineAfter = value; }
        }

        public ContextToolbarButtonBase(string text, Image icon, CommandDefinition command)
        {
            this.text = text;
            this.icon = icon;
            this.command = command;
        }

        public ContextToolbarButtonBase(string text, CommandDefinition command)
        {
            this.text = text;
            this.command = command;
        }

        /// <summary>
        /// The hover background fills the full bounds and the icon is drawn 2 pixels inside them.
        /// The text is not drawn here; the toolbar shows it in the description strip.
        /// </summary>
        public virtual void Draw(PaintEventArgs e, bool isHover)
        {
            IGraphics graphics = new GdiGraphics(e.Graphics);

            if (isHover)
            {
                ApplicationRenderer.GetRenderer(e.Graphics).DrawButtonHover(e.Graphics, bounds);
            }
            Rectangle drawBounds = bounds;
            drawBounds.Inflate(-2, -2);
            if (icon != null)
            {
                graphics.DrawImage(icon, drawBounds);
            }
        }

        /// <summary>
        /// Returning true asks the toolbar to execute the command and refresh the selection itself.
        /// </summary>
        public virtual bool Click()
        {
            return true;
        }

        public GarreTix.Common.Commands.Command Execute(params CommandArgument[] arguments)
        {
            // The processor runs the command and hands no result back, so null is returned.
            parentToolbar.DiagramControl.AssociatedProcessor.Execute(this.command, arguments);
            return null;
        }
    }
}
