/*
 * Hosts lightweight drawn controls on top of a WinForms control of type T, and can add a pair of
 * up and down scroll buttons whose scrolling is animated. The host control forwards its paint and
 * mouse events to Draw, MouseMove, MouseDown and MouseLeave. Hover tracking and clicks both go
 * through a hit test over the shared drawnControls list. Scrolling keeps two offsets:
 * scrollPosition, which BeginScrolledView and EndScrolledView apply to the Graphics, and
 * desiredScrollPosition, which the scroll buttons set and a supplied timer eases toward.
 * UpdateLayout recomputes the root layout and the scroll button strips from the current control
 * size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

namespace GarreTix.Controls.DrawnControls;

public class ControlLayerProcessor<T> : IDrawingProcessor
    where T : Control
{
    private T targetControl;
    private System.Windows.Forms.Timer animationTimer;
    private List<DrawnControl> drawnControls = new List<DrawnControl>();
    private Layout rootLayout;
    private DrawnButton hoverButton = null;
    /// <summary>
    /// Height of each scroll button strip in unscaled pixels; ScaledScrollButtonSize converts it
    /// for the target control's DPI when the strips are placed.
    /// </summary>
    private int scrollButtonSize = 15;

    /// <summary>
    /// scrollPosition is what is drawn now, while desiredScrollPosition is the target that the
    /// scroll buttons set; each timer tick moves the first toward the second.
    /// </summary>
    private int scrollPosition;
    private int desiredScrollPosition;
    private DrawnButton previousButton;
    private DrawnButton nextButton;

    public T TargetControl
    {
        get { return targetControl; }
    }
    public int Dpi => targetControl.DeviceDpi;
    public List<DrawnControl> DrawnControls
    {
        get { return drawnControls; }
    }

    public Layout RootLayout
    {
        get { return rootLayout; }
    }

    public DrawnButton HoverButton
    {
        get { return hoverButton; }
        set { hoverButton = value; }
    }

    /// <summary>
    /// Setting this jumps straight to the value without animation and re-evaluates which scroll
    /// buttons show, which also resets any value of 0 or less to 0.
    /// </summary>
    public int ScrollPosition
    {
        get { return scrollPosition; }
        set
        {
            scrollPosition = value;
            UpdateScrollButtonsVisibility();
        }
    }

    public int ScrollButtonSize
    {
        get { return scrollButtonSize; }
        set { scrollButtonSize = value; }
    }
    public int ScaledScrollButtonSize { get { return this.scrollButtonSize.Scale(this.targetControl); } }
    /// <summary>
    /// Returns the largest scroll offset for the given control; the Next click and the visibility
    /// update both call it, so a scrollable processor needs it set before scrolling.
    /// </summary>
    public Func<T, int> MaximumScrollValue { get; set; }

    public ControlLayerProcessor(T targetControl, bool scrollable = true)
    {
        this.targetControl = targetControl;
        rootLayout = new FreeLayout(this);
        if (scrollable)
            InitializeScrollButtons();
    }

    /// <summary>
    /// The click handlers start this timer, so it must be set before a scroll button is clicked;
    /// each call subscribes the tick handler to the given timer.
    /// </summary>
    public void SetAnimationTimer(System.Windows.Forms.Timer animationTimer)
    {
        this.animationTimer = animationTimer;
        if (this.animationTimer != null)
        {
            animationTimer.Tick += AnimationTimer_Tick;
        }
    }

    private void AnimationTimer_Tick(object sender, EventArgs e)
    {
        // Moves halfway to the target on each tick, truncated: from 0 toward 100 the values run
        // 50, 75, 87, 93, 96, 98, 99, and at 99 the gap is under 2, so the offset snaps to 100 and
        // the timer stops.
        scrollPosition = (int)(scrollPosition * 0.5f + desiredScrollPosition * 0.5f);
        if (Math.Abs(scrollPosition - desiredScrollPosition) < 2)
        {
            scrollPosition = desiredScrollPosition;
            animationTimer.Stop();
            // The tick writes the field rather than the property, so button visibility is
            // refreshed only here, once the animation settles.
            UpdateScrollButtons();
        }
        TargetControl.Invalidate();
        TargetControl.Update();
    }

    public bool MouseLeave(EventArgs e)
    {
        if (hoverButton != null)
        {
            hoverButton = null;
            TargetControl.Invalidate();
        }
        return false;
    }
    /// <summary>
    /// Returns true only when the hovered button changed, which is also the only case that
    /// repaints.
    /// </summary>
    public bool MouseMove(MouseEventArgs e)
    {
        var old = hoverButton;
        hoverButton = GetButtonAt(e.Location);
        if (hoverButton != old)
        {
            TargetControl.Invalidate();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clicks fire on press rather than on release; the return value tells the host whether a drawn
    /// button took the press.
    /// </summary>
    public bool MouseDown(MouseEventArgs e)
    {
        var pressedButton = GetButtonAt(e.Location);
        if (pressedButton != null)
        {
            pressedButton.PerformClick();
            return true;
        }
        return false;
    }

    public void Draw(PaintEventArgs e)
    {
        DrawControls(e.Graphics);
    }

    /// <summary>
    /// Shifts drawing up by the scroll offset plus a half-pixel nudge; pair it with
    /// EndScrolledView, which applies the exact inverse translation.
    /// </summary>
    public void BeginScrolledView(Graphics g)
    {
        g.TranslateTransform(0.5f, -scrollPosition + 0.5f);
    }

    public void EndScrolledView(Graphics g)
    {
        g.TranslateTransform(-0.5f, scrollPosition - 0.5f);
    }

    private void DrawControls(Graphics g)
    {
        foreach (var item in drawnControls)
        {
            if (item.Visible)
                item.Draw(g, hoverButton == item, item.Color ?? ApplicationRenderer.BasicStyle.TabControlIconColor);
        }
    }

    private DrawnButton GetButtonAt(Point location)
    {
        // Takes the first visible button in list order, so the scroll buttons, which the
        // constructor adds before any AddControl call, win over later buttons that overlap them.
        return drawnControls.OfType<DrawnButton>().FirstOrDefault(x => x.Visible && x.Contains(location));
    }

    private void InitializeScrollButtons()
    {
        this.previousButton = new DrawnButton(this, "Previous", SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Up1))
        {
            Color = ApplicationRenderer.BasicStyle.PanelForeColor
        };
        this.nextButton = new DrawnButton(this, "Next", SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Down1))
        {
            Color = ApplicationRenderer.BasicStyle.PanelForeColor,
        };
        drawnControls.Add(previousButton);
        drawnControls.Add(nextButton);

        previousButton.Click += PreviousButton_Click;
        nextButton.Click += NextButton_Click;
    }

    public DrawnControl AddControl(DrawnControl control)
    {
        drawnControls.Add(control);
        return control;
    }

    private void PreviousButton_Click(object sender, EventArgs e)
    {
        // Steps by a third of the control height, so a 300-pixel control moves 100 pixels per
        // click; the lower clamp is 0 and the upper one, in the Next handler, comes from
        // MaximumScrollValue.
        desiredScrollPosition -= this.targetControl.Height / 3;
        if (desiredScrollPosition < 0)
        {
            desiredScrollPosition = 0;
        }
        animationTimer.Start();
    }

    private void NextButton_Click(object sender, EventArgs e)
    {
        desiredScrollPosition += this.targetControl.Height / 3;
        var maximumScrollValue = MaximumScrollValue(this.targetControl);
        if (desiredScrollPosition > maximumScrollValue)
        {
            desiredScrollPosition = maximumScrollValue;
        }
        animationTimer.Start();
    }

    private void UpdateScrollButtons()
    {
        if (previousButton == null || nextButton == null)
            return;
        UpdateScrollButtonsVisibility();
        CalculateScrollButtons();
        TargetControl.Invalidate();
    }

    private void UpdateScrollButtonsVisibility()
    {
        // Previous shows only when scrolled past the top, and Next only below the maximum; a
        // hidden Previous also forces the offset to 0.
        previousButton.Visible = scrollPosition > 0;
        nextButton.Visible = scrollPosition < this.MaximumScrollValue(this.targetControl);
        if (!previousButton.Visible)
            scrollPosition = 0;
    }

    private void CalculateScrollButtons()
    {
        // Previous takes a strip across the top and Next one across the bottom, each
        // ScaledScrollButtonSize high; setting RelativeBounds also refreshes their unscaled
        // bounds.
        previousButton.RelativeBounds = new Rectangle(0, 0, TargetControl.ClientSize.Width - 1, ScaledScrollButtonSize);
        nextButton.RelativeBounds = new Rectangle(0, TargetControl.Height - ScaledScrollButtonSize - 1, TargetControl.ClientSize.Width - 1, ScaledScrollButtonSize);
    }

    public void UpdateLayout()
    {
        Layout();
        UpdateScrollButtons();
    }

    private void Layout()
    {
        // The root layout takes the control's bounds, then runs its before-parent pass followed by
        // its after-parent pass.
        rootLayout.RelativeBounds = targetControl.Bounds;
        rootLayout?.LayoutBeforeParent();
        rootLayout?.LayoutAfterParent();
    }
}
