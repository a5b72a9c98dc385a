/*
 * Places art text items on the diagram. GetDefaultCommand creates a new ArtTextItem, moves it to
 * the clicked point and wraps it in a CreateCommand. The command is created with the project
 * visibility from the application settings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Commands;
using ElleRen.Properties;

namespace ElleRen.DiagramTools.DrawingTools
{
    public class ArtTextTool : DiagramItemTool
    {
        public ArtTextTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override ConcreteDiagramItem CreateNewItem()
        {
            // The item is itself the concrete item and gets a freshly generated project id plus
            // the project's default DrawingItem name.
            ArtTextItem created = new ArtTextItem(Control.Project, Control.Project.GenerateUniqueId(true), Control.Project.GetDefaultName(typeof(DrawingItem), ""));
            created.SetDefaultSize();
            return created;
        }

        /// <summary>
        /// Each call creates a new item, so calling it twice yields two separate commands, each
        /// carrying its own item.
        /// </summary>
        public override Command GetDefaultCommand(PointF location, ConcreteDiagramItem overItem)
        {
            ConcreteDiagramItem artitem = CreateNewItem();
            artitem.Location = location;
            return new CreateCommand(artitem, Control.Diagram, Settings.Default.DefaultElementProjectVisibility);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ArtTextItem);
        }

        public override Type GetElementType()
        {
            // The element type reported is the abstract shape base, while the concrete type is
            // ArtTextItem.
            return typeof(AbstractShapeItem);
        }
    }
}
