/*
 * Creates value shapes for the diagram control. CreateNewEntity turns a newly named model element
 * into its concrete shape, and the type getters pair ArchValue with ConcreteArchValue for
 * EntityTool.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.ArchiMateTools
{
    public class ArchValueTool : EntityTool
    {
        public ArchValueTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteEntity CreateNewEntity()
        {
            // The name comes from the project's default for this type. The cast throws if the
            // concrete item is not a ConcreteEntity.
            ConcreteEntity cShape = (ConcreteEntity)(new ArchValue(Control.Project, Control.Project.GetDefaultName(typeof(ArchValue), null))).GetConcreteItem(System.Drawing.RectangleF.Empty);
            // The shape was built from an empty rectangle, so this call sets its initial size.
            cShape.SetDefaultSize();
            return cShape;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchValue);
        }

        public override Type GetElementType()
        {
            return typeof(ArchValue);
        }
    }
}
