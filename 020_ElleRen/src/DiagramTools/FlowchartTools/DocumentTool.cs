/*
 * Places Document symbols on a flowchart. CreateNewEntity creates the model element with a default
 * name chosen by the project and returns its concrete item, and the getters expose the model and
 * concrete types.
 */
using System;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Commands.DiagramCommands;
using ElleRen.Core.Commands;
using ElleRen.Core.Helpers;
using ElleRen.Core.DiagramItems.Flowchart;

namespace ElleRen.DiagramTools.FlowchartTools
{
    public class DocumentTool : EntityTool
    {
        public DocumentTool(SimDiagramControl control): base(control) 
        {}

        public override ConcreteEntity CreateNewEntity()
        {
            // The item is built on an empty rectangle, so SetDefaultSize must run before it is
            // returned to give the symbol a usable size.
            ConcreteEntity entity = (ConcreteEntity)new Document(Control.Project, Control.Project.GetDefaultName(typeof(Document), null)).GetConcreteItem(RectangleF.Empty);
            entity.SetDefaultSize();
            return entity;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteDocument);
        }

        public override Type GetElementType()
        {
            return typeof(Document);
        }
    }
}
