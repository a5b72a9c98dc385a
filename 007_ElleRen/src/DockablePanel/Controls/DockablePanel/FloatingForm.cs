using GarreTix.Common.Utils;
using GarreTix.Controls.Base.FormLayout;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DockablePanel.Controls.DockablePanel;

/// <summary>
/// Borderless tool window holding one docking place; dragging it over a container and releasing
/// docks it there.
/// </summary>
public class FloatingForm : Form
{
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DockingManager? DockingManager { get; private set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DockingPlace? DockingPlace { get; private set; }

    private bool closedOnDock = false;

    private Scaler? scaler;
    public Scaler? Scaler => scaler;

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams paramss = base.CreateParams;
            // These bits clear WS_MAXIMIZEBOX and WS_MAXIMIZE from the window style.
            paramss.Style &= ~0x10000;
            paramss.Style &= ~0x1000000;
            return paramss;
        }
    }

    public FloatingForm(DockingManager manager, DockingPlace place, Rectangle? initBounds = null)
    {
        if (initBounds != null) Bounds = initBounds.Value;
        this.Text = place.ActivePanel.PanelName;
        DockingManager = manager;
        DockingPlace = place;
        StartPosition = FormStartPosition.Manual;
        ShowInTaskbar = false;
        KeyPreview = true;
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        MaximizeBox = false;
        MinimizeBox = false;

        DockingContainer container = new DockingContainer();
        container.FloatingForm = this;
        container.RelativeSize = 1;
        container.Dock = DockStyle.Fill;
        container.AddPlace(place);
        container.Calculate();
        Controls.Add(container);

        manager.RegisterFloatingForm(this);

        scaler = new Scaler(this);
        UpdateScale();
    }

    protected override void OnResizeBegin(System.EventArgs e)
    {
        base.OnResizeBegin(e);
        // Reset at the start of a resize or move, so only a real move followed by release counts
        // as a drop.
        wasMove = false;
    }

    private bool wasMove = false;

    protected override void OnMove(System.EventArgs e)
    {
        base.OnMove(e);
        if (DockingManager == null) return;
        wasMove = true;
        Point location = Cursor.Position;
        // get the container under the mouse cursor. we pass the bounds as the second param to test for the drag bounds of the container that contains this form
        DockingContainer? container = DockingManager.GetContainerAt(location, Bounds);
        DockingManager.ShowOnHover(container, location);
    }

    protected override void OnResizeEnd(System.EventArgs e)
    {
        base.OnResizeEnd(e);
        if (wasMove)
        {
            // get the container under the mouse cursor. we pass the bounds as the second param to test for the drag bounds of the container that contains this form
            DockingContainer? container = DockingManager!.GetContainerAt(Cursor.Position, Bounds);
            if (container != null)
            {
                // Releasing the drag over a container docks the place into the hover target shown
                // during the move.
                container.DropItemToHoverPlace(DockingPlace!);
            }
            // Passing null clears the drop-target highlight.
            DockingManager.ShowOnHover(null!, Point.Empty);
        }
        wasMove = false;
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
        base.OnClosing(e);
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        base.OnFormClosed(e);
        // Closing by hand removes the place from its container; closing because of docking skips
        // this, since the place has moved.
        if (!closedOnDock)
        {
            DockingPlace!.RemoveFromContainer(false);
        }
        DockingManager!.UnregisterFloatingForm(this);
    }

    public void CloseOnDock()
    {
        closedOnDock = true;
        Close();
    }

    bool changingDpi = false;

#if !MONO
     protected override void OnDpiChanged(DpiChangedEventArgs e)
    {
        try
        {
            // Guard against the handler running again while it is already scaling.
            if (changingDpi) return;
            changingDpi = true;

            base.OnDpiChanged(e);
            if (e.DeviceDpiNew != DeviceDpi)
                Font = ScalingHelper.ZoomFont(this.Font, (float)DeviceDpi / e.DeviceDpiNew);
            if (scaler == null) scaler = new Scaler(this);
            scaler.Scale(e.DeviceDpiNew);
        }
        finally
        {
            changingDpi = false;
        }
    }
#endif

    public void UpdateScale()
    {
        if (scaler != null)
        {
            scaler.Scale(this.DeviceDpi);
        }
    }

    protected override bool ShowWithoutActivation
    {
        get
        {
            // The floating window opens without taking focus from the main window.
            return true;
        }
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
    }

    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);
    }
}
