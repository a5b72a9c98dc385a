/*
 * Tool that places diagram description items. Both creation paths build a DiagramDescription from
 * the project with an empty string and a newly generated unique id. The concrete type getter
 * returns DiagramDescription and the element type getter returns AbstractDiagramDescription.
 */
using System;
using ElleRen.Core.Projecting;
using System.Drawing;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Gui;
using ElleRen.Core.DiagramItems;
using System.Windows.Forms;
using ElleRen.Core.Visualisation.ContextMenu;
using ElleRen.Core.Visualisation.ContextMenu.Items;
using ElleRen.Core.DiagramItems.Special;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Er;
using ElleRen.Core.Commands;
using ElleRen.Properties;

namespace ElleRen.DiagramTools.CommonTools
{
    public class DiagramDescriptionTool : DiagramItemTool
    {
        public DiagramDescriptionTool(SimDiagramControl control)
            : base(control)
        {
        }

        /// <summary>
        /// Returns a new item each time, with no location set.
        /// </summary>
        public override ConcreteDiagramItem CreateNewItem()
        {
            ConcreteDiagramItem item = new DiagramDescription(Control.Project, "",
                Control.Project.GenerateUniqueId(true));
            return item;
        }

        /// <summary>
        /// Builds its own new item rather than calling CreateNewItem, and places it at the given
        /// location; overItem is not used. It wraps the item in a CreateCommand for the current
        /// diagram, using the project visibility from the default application settings.
        /// </summary>
        public override Command GetDefaultCommand(PointF location, ConcreteDiagramItem overItem)
        {
            ConcreteDiagramItem newitem = new DiagramDescription(Control.Project, "",
                Control.Project.GenerateUniqueId(true));
            newitem.Location = location;
            return new CreateCommand(newitem, Control.Diagram, Settings.Default.DefaultElementProjectVisibility);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(DiagramDescription);
        }

        public override Type GetElementType()
        {
            return typeof(AbstractDiagramDescription);
        }
    }
}
