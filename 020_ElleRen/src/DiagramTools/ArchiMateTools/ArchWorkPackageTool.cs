/*
 * Creates work package shapes for the diagram control. CreateNewEntity builds the named model
 * element and its concrete shape, and the two getters tell EntityTool which model and concrete
 * types this tool produces.
 */
using System;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.ArchiMateTools
{
    public class ArchWorkPackageTool : EntityTool
    {
        public ArchWorkPackageTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteEntity CreateNewEntity()
        {
            // The project supplies the default name, and the shape starts from an empty rectangle.
            ConcreteEntity cShape = (ConcreteEntity)(new ArchWorkPackage(Control.Project, Control.Project.GetDefaultName(typeof(ArchWorkPackage), null))).GetConcreteItem(System.Drawing.RectangleF.Empty);
            // Without this call, the new shape would keep the size of the empty rectangle it was
            // created from.
            cShape.SetDefaultSize();
            return cShape;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchWorkPackage);
        }

        public override Type GetElementType()
        {
            return typeof(ArchWorkPackage);
        }
    }
}
