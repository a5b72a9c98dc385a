/*
 * Adapts one project item for a property grid cell, giving its name as text and a small icon
 * chosen by the item's runtime type. The icons are decoded from SVG resources once and shared by
 * all instances. Text and icon are worked out on each request, so assigning Item changes both.
 */
using System.Drawing;
using GarreTix.Common.CommonInterfaces;
using ElleRen.Core.Projecting;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

namespace ElleRen.Dialogs.Properties
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class GridTaggedValue : ITextWithIcon
    {
        /// <summary>
        /// These are shared across instances, so each lookup only scales one of them to the
        /// requested zoom.
        /// </summary>
        private static readonly AnyImage projectIcon = SvgIcon.FromBytes(Resources.Project2);
        private static readonly AnyImage folderIcon = SvgIcon.FromBytes(Resources.DiagramFolder1);
        private static readonly AnyImage diagramIcon = SvgIcon.FromBytes(Resources.Diagram);
        private static readonly AnyImage elementIcon = SvgIcon.FromBytes(Resources.DiagramElement);
        
        IIdentifiableProjectItem item = null;

        public IIdentifiableProjectItem Item
        {
            get { return item; }
            set { item = value; }
        }

        public Image GetIcon(float zoom)
        {
            // The checks run in order, and anything that is not a Project, Folder or Diagram gets
            // the element icon, including a null item.
            if (item is Project)
                return projectIcon.GetSmallIcon(zoom);
            else if (item is Folder)
                return folderIcon.GetSmallIcon(zoom);
            else if (item is Diagram)
                return diagramIcon.GetSmallIcon(zoom);
            else
                return elementIcon.GetSmallIcon(zoom);
        }

        public string Text
        {
            get
            {
                if (item == null)
                    return "";
                else
                    return item.Name;
            }
        }

        public GridTaggedValue(IIdentifiableProjectItem item)
        {
            this.item = item;
        }
    }
}
