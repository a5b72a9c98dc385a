/*
 * Hosts one DockingPlace in its own DockingContainer, which fills a tool-window form that stays
 * registered with the DockingManager while it is open. Moving the form asks the manager for the
 * container under the cursor and shows a hover indicator there. When the move ends, the place is
 * dropped into that container's hover place. A close by the user removes the place from its
 * container, while CloseOnDock closes the form without doing so.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace DockablePanel.Controls.DockablePanel
{
    public class FloatingForm : Form
    {
        /// <summary>
        /// Set only by CloseOnDock, so OnFormClosed can tell a dock apart from a user close.
        /// </summary>
        private bool closedOnDock;
        /// <summary>
        /// Cleared when a resize or move loop begins and set by any move, so OnResizeEnd docks only
        /// after a drag that moved the form, not after a plain resize.
        /// </summary>
        private bool wasMove;



        public DockingManager DockingManager { get; private set; }

        public DockingPlace DockingPlace { get; private set; }

        public FloatingForm(DockingManager manager,DockingPlace place)
        {
            // The title comes from the place's active panel at creation time.
            Text = place.ActivePanel.PanelName;

            DockingManager = manager;
            DockingPlace = place;

            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            KeyPreview = true;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;

            DockingContainer container = new DockingContainer();
            container.FloatingForm = this;
            container.RelativeSize = 1;
            container.Dock = DockStyle.Fill;
            container.AddPlace(place);
            container.Calculate();

            Controls.Add(container);

            manager.RegisterFloatingForm(this);
        }

        protected override void OnResizeBegin(EventArgs e)
        {
            base.OnResizeBegin(e);

            wasMove = false;
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);

            wasMove = true;

            // The cursor position, not the form's location, picks the target container, and every
            // move refreshes the indicator.
            Point pos = Cursor.Position;

            DockingContainer container = DockingManager.GetContainerAt(pos, Bounds);
            DockingManager.ShowOnHover(container, pos);
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);

            if (wasMove)
            {
                DockingContainer container = DockingManager.GetContainerAt(Cursor.Position, Bounds);

                if (container != null)
                {
                    container.DropItemToHoverPlace(DockingPlace);
                }

                // The indicator is cleared with a null container and an empty point whether or not
                // a drop took place.
                DockingManager.ShowOnHover(null, Point.Empty);
            }

            wasMove = false;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            if (!closedOnDock)
            {
                DockingPlace.RemoveFromContainer();
            }

            DockingManager.UnregisterFloatingForm(this);
        }

        public void CloseOnDock()
        {
            closedOnDock = true;
            Close();
        }

        /// <summary>
        /// The form appears without taking focus from the active window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }
    }
}
