/*
 * A diagram tool that places labels on Venn diagrams. The factory creates a VennLabel named with
 * the project's default name for that type, takes its concrete entity and applies the default
 * size. The type methods report VennLabel and ConcreteVennLabel.
 */
using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Venn;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.VennTools
{
    public class VennLabelTool : DiagramTools.BaseTools.EntityTool
    {
        public VennLabelTool(SimDiagramControl control) : base(control)
        {
        }

        public override ConcreteEntity CreateNewEntity()
        {
            var item = (ConcreteEntity)new VennLabel(Control.Project, Control.Project.GetDefaultName(typeof(VennLabel))).GetConcreteItem();
            item.SetDefaultSize();
            return item;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteVennLabel);
        }

        public override Type GetElementType()
        {
            return typeof(VennLabel);
        }
    }
}
