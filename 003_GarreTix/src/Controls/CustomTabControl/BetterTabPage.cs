/*
 * Describes one tab of a custom tab control without being a WinForms control itself. It keeps the
 * caption, icon, layout rectangles and a plain list of child controls, and asks its owning control
 * to repaint whenever the caption changes.
 */
using System.Drawing;
using GarreTix.Localization;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Svg;

namespace GarreTix.Controls.CustomTabControl
{
    public class BetterTabPage : ICustomLocalizableControl
    {
        public string Name { get; set; }

        private string text;
        public string Text 
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                // Owner is still null inside the constructors, so no repaint is requested there.
                Owner?.Invalidate();
            }
        }
        /// <summary>
        /// The caption doubles as the localization key, so assigning a translated caption changes
        /// the key as well.
        /// </summary>
        public string LocalizationKey
        {
            get { return Text; }
        }
        List<object> ICustomLocalizableControl.Controls
        {
            // Builds a new list on each call, so adding to the returned list leaves the page's own
            // Controls unchanged.
            get { return this.Controls.OfType<object>().ToList(); }
        }

        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public AnyImage Icon { get; set; }

        public Rectangle TabBounds { get; set; }
        public Rectangle CaptionBounds { get; set; }
        public Rectangle IconBounds { get; set; }
        public Rectangle LastContainerBounds { get; set; }
        public bool IsActive
        {
            // Compares references with the owner's active tab. A page with no owner gives false,
            // because null never equals this.
            get { return Owner?.ActiveTab == this; }
        }
        public List<System.Windows.Forms.Control> Controls { get; set; } = new List<System.Windows.Forms.Control>();

        public BetterTabControl Owner { get; internal set; }
        public System.Windows.Forms.TabPage OriginalTabPage { get; internal set; }

        public BetterTabPage()
        {

        }

        public BetterTabPage(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public BetterTabPage(string text)
        {
            Text = text;
        }

        public void AddControls(System.Windows.Forms.Control.ControlCollection controls)
        {
            // Only copies references into the list; each control keeps the parent it already has.
            foreach (System.Windows.Forms.Control control in controls)
            {
                Controls.Add(control);
            }
        }

        public void AddControl(System.Windows.Forms.Control control)
        {
            Controls.Add(control);
        }
    }
}
