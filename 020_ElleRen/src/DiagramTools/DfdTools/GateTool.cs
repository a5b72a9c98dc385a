/*
 * Creates data-flow gate entities: each call makes a new DfdGate with the project's default name
 * and returns the concrete entity at its default size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.DataFlow;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.Commands;

namespace ElleRen.DiagramTools.DfdTools
{
    public class GateTool : EntityTool
    {
        public GateTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override ConcreteEntity CreateNewEntity()
        {
            // The item starts with empty bounds, and the SetDefaultSize call on the next line
            // gives it its standard size.
            ConcreteEntity created = (ConcreteEntity)new DfdGate(Control.Project, Control.Project.GetDefaultName(typeof(DfdGate))).GetConcreteItem(RectangleF.Empty);
            created.SetDefaultSize();
            return created;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteDfdGate);
        }

        public override Type GetElementType()
        {
            return typeof(DfdGate);
        }
    }
}
