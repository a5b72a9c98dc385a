/*
 * Wraps a dockable panel under an ID, holding up to two DockablePanel views, full and compact, and
 * exposing the one Mode selects as Panel. It tracks the DockingPlace it sits in and takes its
 * container from that place, and the Place setter detaches it from the previous place first. The
 * mode switches take Panel out of its container, change Mode and add the other view back at the
 * place's bounds. MakePreview captures the panel in a bitmap that Draw paints into the place's
 * bounds.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DockablePanel.Controls.DockablePanel
{
    public class DockingWrappedPanel 
    {
        private bool visible = true;
        private DockingPlace place;
        private string panelName;
        private Image panelIcon;

        #region Properties
        public string ID
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only in effect: the setter discards its value and the container always comes from
        /// Place.
        /// </summary>
        public DockingContainer ParentContainer
        {
            get
            {
                if (Place == null)
                {
                    return null;
                }
                return Place.ParentContainer;
            }
            set { }
        }

        public DockingPlace Place
        {
            get { return place; }
            set 
            {
                // place is cleared before RemovePanel runs, so while the old place removes this
                // panel, Place already reads null and a nested assignment skips the removal.
                if (place != null)
                {
                    DockingPlace oldPlace = place;
                    place = null;
                    oldPlace.RemovePanel(this, false, false);
                }

                place = value; 
            }
        }

        public string PanelName
        {
            get { return panelName; }
            set { panelName = value; }
        }

        public Image PanelIcon
        {
            get { return panelIcon; }
            set { panelIcon = value; }
        }

        public bool IsPinned { get; set; }

        public bool IsAutoHidden
        {
            get;
            set;
        }

        public DockablePanel FullPanel
        { get; set; }

        public DockablePanel CompactPanel
        { get; set; }

        public PanelMode Mode
        { get; private set; }

        public Bitmap Preview
        { get; set; }

        public bool Visible
        {
            get { return visible; }
            set 
            { 
                visible = value;
                // Forwards to Panel, which must be non-null.
                Panel.Visible = value;
            }
        }

        /// <summary>
        /// Prefers the view that matches Mode, then FullPanel, then CompactPanel, so a wrapper with
        /// only a full panel returns it even in compact mode; the result is null only when both
        /// views are null.
        /// </summary>
        public DockablePanel Panel
        {
            get
            {
                if (Mode == PanelMode.Full && FullPanel != null)
                {
                    return FullPanel;
                }
                if (Mode == PanelMode.Compact && CompactPanel != null)
                {
                    return CompactPanel;
                }
                if (FullPanel != null)
                {
                    return FullPanel;
                }
                else
                {
                    return CompactPanel;
                }
            }
        }

        /// <summary>
        /// Reads and writes the bounds of whichever view Panel currently selects.
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                return Panel.Bounds;
            }
            set { Panel.Bounds = value; }
        }

        #endregion

        public DockingWrappedPanel(string id)
        {
            ID = id;

        }

        public DockingWrappedPanel(string id,DockablePanel panel)
            :this(id)
        {
            FullPanel = panel;
            FullPanel.Wrapper = this;
        }

        public DockingWrappedPanel(string id, DockablePanel fullPanel, DockablePanel compactPanel)
            : this(id)
        {
            FullPanel = fullPanel;
            FullPanel.Wrapper = this;

            CompactPanel = compactPanel;
            CompactPanel.Wrapper = this;
            // The compact view's height at wrap time becomes its minimal height.
            CompactPanel.MinimalHeight = compactPanel.Height;
        }

        #region Public Functions

        /// <summary>
        /// Paints the cached preview into the place's panel bounds, or into the panel's own bounds
        /// when there is no place; areas 1 pixel tall or less are skipped.
        /// </summary>
        public void Draw(DockingContainerGraphics g)
        {
            if (Preview != null)
            {
                if (Place == null)
                {
                    if (Panel.Bounds.Height > 1)
                    {
                        g.Graphics.DrawImage(Preview, Panel.Bounds);
                    }
                }
                else if (Place.PanelBounds.Height > 1)
                {
                    g.Graphics.DrawImage(Preview, Place.PanelBounds);
                }
            }
        }

        /// <summary>
        /// Requires Place to be set, since the panel is sized to Place.PanelBounds before it is
        /// added.
        /// </summary>
        public void AddControlsTo(DockingContainer container)
        {
            Panel.Visible = true;
            Panel.Dock = DockStyle.None;
            Panel.Bounds = Place.PanelBounds;
            container.Controls.Add(Panel);
        }

        public void RemoveControlsFrom(DockingContainer container)
        {
            if (container == null)
            {
                return;
            }
            container.Controls.Remove(Panel);
        }

        public void AddControlsToForm(Form form)
        {
            // The panel is detached from any current parent first so the form becomes its only
            // parent, and then it fills the form.
            if (Panel.Parent != null)
            {
                Panel.Parent.Controls.Remove(Panel);
            }

            form.Controls.Add(Panel);

            Panel.Visible = true;
            Panel.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Only visible wrappers are captured; the old bitmap is disposed first, and a panel with
        /// zero width or height leaves Preview null.
        /// </summary>
        public void MakePreview()
        {
            if (Visible)
            {
                if (Preview != null)
                {
                    Preview.Dispose();
                    Preview = null;
                }

                if (Panel.Width > 0 && Panel.Height > 0)
                {
                    Preview = new Bitmap(Panel.Width, Panel.Height);
                    Panel.DrawToBitmap(Preview, Panel.ClientRectangle);
                }
            }
        }

        public void RemoveFromPlace(bool removePlaceIfEmpty, bool collapseSideIfEmpty)
        {
            if (Place == null)
            {
                return;
            }

            Place.RemovePanel(this, removePlaceIfEmpty, collapseSideIfEmpty);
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
            if (Mode == PanelMode.Compact)
            {
                return;
            }

            // Without a compact view this does nothing and Mode is unchanged.
            if (CompactPanel != null)
            {
                // The leaving view is removed before Mode changes because Panel resolves to a
                // different control afterward; the new view is then added at the place's bounds.
                RemoveControlsFrom(ParentContainer);
                Mode = PanelMode.Compact;
                AddControlsTo(ParentContainer);
            }
        }

        public void SwitchToFull()
        {
            if (Mode == PanelMode.Full)
            {
                return;
            }

            // Same order as the compact switch; with no full panel, Panel falls back to the
            // compact view, so the same control is removed and added back.
            RemoveControlsFrom(ParentContainer);
            Mode = PanelMode.Full;
            AddControlsTo(ParentContainer);
        }

        /// <summary>
        /// The compact minimum wins whenever a compact view exists, whatever the current mode.
        /// </summary>
        public int GetCompactOrFullMinimalHeight()
        {
            if (CompactPanel != null)
            {
                return CompactPanel.MinimalHeight;
            }
            else
            {
                return FullPanel.MinimalHeight;
            }
        }

        #endregion
    }
}
