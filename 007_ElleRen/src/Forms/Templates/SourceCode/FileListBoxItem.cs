/*
 * Shows one template file entry as a list row. The row's text is the file item's ToString, and
 * every row draws the same static image resource as its icon, so IsDisposableIcon returns false.
 */
using System.Drawing;
using System.Windows.Forms;

using ElleRen.Core.Generation.Templates;
using GarreTix.Controls.EnhancedList;
using ElleRen.Resources.Properties;
using GarreTix.Common.Gui.Rendering;


namespace ElleRen.Forms.Templates.SourceCode
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class FileListBoxItem : IconListItem
    {
        private TemplateFileItem item;
        private static readonly Image documentIcon =
            Resources.DocumentPart32;

        public TemplateFileItem Item
        {
            get
            {
                return item;
            }
            set
            {
                this.item = value;
            }
        }

        public override string Text
        {
            get
            {
                return this.item.ToString();
            }
            // The setter is ignored, so the text always follows the file item.
            set
            {
            }
        }
        public FileListBoxItem(TemplateFileItem item)
        {
            this.item = item;
        }

        /// <summary>
        /// The zoom is ignored, so every zoom level gets the same image.
        /// </summary>
        protected override Image GetIcon(float zoom)
        {
            return documentIcon;
        }

        protected override bool IsDisposableIcon()
        {
            return false;
        }
    }
}
