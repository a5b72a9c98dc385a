/*
 * Wraps one dockable panel, either a single full variant or a full and a compact variant, together
 * with its id, name, icons and current docking place. The Panel property picks the variant from
 * Mode and falls back to whichever exists. Bounds, Visible, Focus and the add and remove methods
 * all act on that chosen variant. Setting Place first detaches the panel from its old place, then
 * copies the new container's colors onto both variants. Preview holds a bitmap snapshot of the
 * panel, which Draw paints into the place's bounds.
 */
using ElleRen.Svg;
using System;

namespace DockablePanel.Controls.DockablePanel;

public class DockingWrappedPanel : IDisposable
{
    public string ID { get; set; }
    /// <summary>
    /// Derived from Place; the setter discards its value.
    /// </summary>
    public DockingContainer? ParentContainer { get => Place==null?null:Place.ParentContainer; set { } }

    private DockingPlace? place;

    public DockingPlace? Place
    {
        get { return place; }
        set
        {
            if (place != null)
            {
                // The field is nulled before the old place's RemovePanel runs, so any re-entry
                // into this setter during that call finds no place to detach.
                var oldPlace = place;
                place = null;
                oldPlace.RemovePanel(this, false, false, true);
            }
            place = value;
            // Reads the container through the new place; with a null place the colors stay as they
            // are.
            UpdateTheme();
        }
    }

    private string panelName = null!;
    public string PanelName { get => panelName; set => panelName = value; }

    private AnyImage? panelIcon;
    private AnyImage? simplePanelIcon;

    public AnyImage? PanelIcon
    {
        get => panelIcon; set => panelIcon = value;
    }

    public AnyImage? SimplePanelIcon
    {
        get => simplePanelIcon; set => simplePanelIcon = value;
    }

    public AnyImage? GetEffectiveIcon(bool useOutline)
    {
        // With outline off, returns the full icon. With outline on, returns the simple icon, or
        // the full icon when there is no simple one.
        return !useOutline ? panelIcon : simplePanelIcon ?? panelIcon;
    }

    public bool IsPinned { get; set; }
    public bool IsAutoHidden { get; set; }

    public DockablePanel? FullPanel { get; set; }
    public DockablePanel? CompactPanel { get; set; }

    public PanelMode Mode { get; private set; }

    public System.Drawing.Bitmap? Preview { get; set; }

    public DockingWrappedPanel(string id)
    {
        ID = id;
    }

    public DockingWrappedPanel(string id, DockablePanel panel) : this(id)
    {
        FullPanel = panel;
        FullPanel.Wrapper = this;
    }

    public DockingWrappedPanel(string id, DockablePanel fullPanel, DockablePanel compactPanel) : this(id)
    {
        FullPanel = fullPanel;
        FullPanel.Wrapper = this;
        CompactPanel = compactPanel;
        CompactPanel.Wrapper = this;
        // The compact variant's minimal height is fixed from its height at construction.
        CompactPanel.MinimalHeight = compactPanel.Height;
    }

    public bool Visible
    {
        get => visible;
        set
        {
            visible = value;
            // Only the current variant is shown or hidden; the other variant keeps its own Visible
            // value.
            Panel.Visible = value;
        }
    }

    private bool visible = true;

    /// <summary>
    /// Example: if Mode is Compact but CompactPanel is null, this returns FullPanel.
    /// </summary>
    public DockablePanel Panel => Mode == PanelMode.Full && FullPanel != null ? FullPanel : Mode == PanelMode.Compact && CompactPanel != null ? CompactPanel : FullPanel ?? (DockablePanel)CompactPanel!;

    public System.Drawing.Rectangle Bounds { get => Panel.Bounds; set => Panel.Bounds = value; }
    public void Draw(DockingContainerGraphics g)
    {
        if (Preview != null)
        {
            // Uses the panel's own bounds when unplaced and the place's panel bounds when placed.
            // Heights of 1 px or less are skipped.
            if (Place == null)
            {
                if (Panel.Bounds.Height > 1)
                    g.Graphics.DrawImage(Preview, Panel.Bounds);
            }
            else
            {
               if (Place.PanelBounds.Height > 1)
                    g.Graphics.DrawImage(Preview, Place.PanelBounds);
            }
        }
    }

    public void AddControlsTo(DockingContainer container)
    {
        Panel.Visible = true;
        Panel.Dock = System.Windows.Forms.DockStyle.None;
        // Requires a non-null Place. With Dock set to None, the control is positioned by hand at
        // the place's bounds.
        Panel.Bounds = Place!.PanelBounds;
        container.Controls.Add(Panel);
    }

    public void RemoveControlsFrom(DockingContainer? container)
    {
        if (container == null) return;
        container.Controls.Remove(Panel);
    }

    public void AddControlsToForm(System.Windows.Forms.Form form)
    {
        // Detaches the panel from any current parent before it fills the form.
        if (Panel.Parent != null) Panel.Parent.Controls.Remove(Panel);
        form.Controls.Add(Panel);
        Panel.Visible = true;
        Panel.Dock = System.Windows.Forms.DockStyle.Fill;
    }

    public void MakePreview()
    {
        // Runs only while Visible. The old bitmap is disposed first, and a zero-sized panel leaves
        // Preview null.
        if (Visible)
        {
            if (Preview != null)
            {
                Preview.Dispose();
                Preview = null;
            }
            if (Panel.Width > 0 && Panel.Height > 0)
            {
                Preview = new System.Drawing.Bitmap(Panel.Width, Panel.Height);
                Panel.DrawToBitmap(Preview, Panel.ClientRectangle);
            }
        }
    }

    public void RemoveFromPlace(bool removePlaceIfEmpty, bool collapseSideIfEmpty)
    {
        if (Place == null) return;
        Place.RemovePanel(this, removePlaceIfEmpty, collapseSideIfEmpty, true);
    }

    public void RemoveFromParent()
    {
        RemoveFromPlace(true, true);
    }

    public void Focus()
    {
        Panel.Focus();
    }

    public void TryToSwitchToCompact()
    {
        if (Mode == PanelMode.Compact) return;
        // Removes the current variant, flips Mode so Panel returns the other variant, then adds
        // that one. Nothing happens without a compact variant, and AddControlsTo needs a non-null
        // container.
        if (CompactPanel != null)
        {
            RemoveControlsFrom(ParentContainer);
            Mode = PanelMode.Compact;
            AddControlsTo(ParentContainer!);
        }
    }

    public void SwitchToFull()
    {
        if (Mode == PanelMode.Full) return;
        RemoveControlsFrom(ParentContainer);
        Mode = PanelMode.Full;
        AddControlsTo(ParentContainer!);
    }

    public int GetCompactOrFullMinimalHeight() => CompactPanel != null ? CompactPanel.MinimalHeight : FullPanel!.MinimalHeight;

    /// <summary>
    /// Releases only the two icons.
    /// </summary>
    public void Dispose()
    {
        panelIcon?.Dispose();
        simplePanelIcon?.Dispose();
    }

    private void UpdateTheme()
    {
        if (FullPanel != null && ParentContainer != null)
        {
            FullPanel.BackColor = ParentContainer.BackColor;
            FullPanel.ForeColor = ParentContainer.ForeColor;
        }
        if (CompactPanel != null && ParentContainer != null)
        { 
            CompactPanel.BackColor = ParentContainer.BackColor;
            CompactPanel.ForeColor = ParentContainer.ForeColor;
        }
    }
}
