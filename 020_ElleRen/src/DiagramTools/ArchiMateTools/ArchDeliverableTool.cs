/*
 * Creates deliverable shapes for the diagram control. CreateNewEntity builds the model element and
 * wraps it in its concrete shape, and the two type getters give EntityTool the matching model and
 * concrete types.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.ArchiMateTools
{
    public class ArchDeliverableTool : EntityTool
    {
        public ArchDeliverableTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteEntity CreateNewEntity()
        {
            // The project supplies a default name for the deliverable type. The shape starts from
            // an empty rectangle, and the cast throws if the concrete item is not a
            // ConcreteEntity.
            ConcreteEntity cShape = (ConcreteEntity)(new ArchDeliverable(Control.Project, Control.Project.GetDefaultName(typeof(ArchDeliverable), null))).GetConcreteItem(System.Drawing.RectangleF.Empty);
            // The shape was created from RectangleF.Empty, so this call is what gives it a usable
            // starting size.
            cShape.SetDefaultSize();
            return cShape;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchDeliverable);
        }

        public override Type GetElementType()
        {
            return typeof(ArchDeliverable);
        }
    }
}
