/*
 * Pairs one auto-hidden DockingWrappedPanel with the rectangles for its button, its text and its
 * image. The panel is fixed by the constructor and has no setter, while the three rectangles are
 * plain values that stay empty until layout code outside this class assigns them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DockablePanel.Controls.DockablePanel
{
    public class AutoHiddenPanelButton
    {
        private DockingWrappedPanel panel;
        private Rectangle bounds;
        private Rectangle textBounds;
        private Rectangle imageBounds;

        #region PUBLIC PROPERTIES
        public DockingWrappedPanel Panel
        {
            get { return panel; }
        }

        public Rectangle Bounds
        {
            get
            {
                return bounds;
            }

            set
            {
                bounds = value;
            }
        }

        public Rectangle TextBounds
        {
            get
            {
                return textBounds;
            }

            set
            {
                textBounds = value;
            }
        }

        public Rectangle ImageBounds
        {
            get
            {
                return imageBounds;
            }

            set
            {
                imageBounds = value;
            }
        }
        #endregion

        /// <summary>
        /// The panel passed here is the only one this button ever refers to; a null argument is
        /// stored as is.
        /// </summary>
        public AutoHiddenPanelButton(DockingWrappedPanel panel)
        {
            this.panel = panel;
        }
    }
}
