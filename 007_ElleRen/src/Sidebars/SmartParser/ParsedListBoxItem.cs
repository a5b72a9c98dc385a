/*
 * A list-box entry that shows one parsed model element with a fixed document icon and a label made
 * from its name and element type.
 */
using ElleRen.Core.Projecting;
using GarreTix.Controls.EnhancedList;
using System.Drawing;
using ElleRen.Core.MetaModel;
using ElleRen.Core;
using ElleRen.Resources.Properties;

namespace ElleRen.Sidebars.SmartParser
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class ParsedListBoxItem : IconListItem
    {
        private IModelElement item;
        private static readonly Image documentIcon = Resources.DocumentPart32;

        public override string Text
        {
            // The setter ignores values; the getter casts the item to INamedItem, so for a name
            // "Intro" of type "Section" it yields "Intro (Section)".
            get { return ((INamedItem)item).Name + " (" + MetaModel.Instance.GetElementType(item).Name + ")"; }
            set { }
        }

        public IModelElement Item
        {
            get { return item; }
            set { item = value; }
        }

        public ParsedListBoxItem(IModelElement item)
        {
            this.item = item;
        }

        protected override Image GetIcon(float zoom)
        {
            return documentIcon;
        }

        /// <summary>
        /// The icon is one static image shared by every item.
        /// </summary>
        protected override bool IsDisposableIcon()
        {
            return false;
        }
    }
}
