/*
 * Shows a GlossaryItem as an entry in an icon list, with text taken from the item and a
 * glossary-term icon drawn at the list's zoom.
 */
using System.Drawing;
using ElleRen.Core.Projecting.Glossary;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

namespace ElleRen.Forms.ProjectGlossary
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class GlossaryListBoxItem : GarreTix.Controls.EnhancedList.IconListItem
    {
        /// <summary>
        /// One icon is built from the embedded SVG bytes and shared by all entries.
        /// </summary>
        private static readonly AnyImage documentIcon = SvgIcon.FromBytes(Resources.GlossaryTerm);


        private GlossaryItem item;

        private string documentFileName;

        public GlossaryItem Item
        {
            get { return this.item; }
            set { this.item = value; }
        }

        public override string Text
        {
            // The text always follows the wrapped item, and the setter ignores assigned values.
            get
            {
                return this.item.ToString();
            }
            set
            {
            }
        }

        public string DocumentFileName
        {
            get
            {
                return this.documentFileName;
            }
            set
            {
                this.documentFileName = value;
            }
        }

        public GlossaryListBoxItem(GlossaryItem item)
        {
            this.item = item;
        }

        protected override Image GetIcon(float zoom)
        {
            return documentIcon.GetNormalIcon(zoom);
        }

        /// <summary>
        /// Returns false because each image comes from the shared static icon, not one made for
        /// this entry.
        /// </summary>
        protected override bool IsDisposableIcon()
        {
            return false;
        }
    }
}
