/*
 * Places JSD state vectors. CreateNewEntity builds a StateVector named with the project's default
 * name for that type and returns its concrete item at the default size.
 */
using System;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.JsdTools
{
    public class StateVectorTool : EntityTool
    {
        public StateVectorTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteStateVector);
        }

        public override Type GetElementType()
        {
            return typeof(StateVector);
        }

        public override ConcreteEntity CreateNewEntity()
        {
            // The cast to ConcreteStateVector gives access to SetDefaultSize before the item is
            // returned.
            ConcreteStateVector item = (ConcreteStateVector)new StateVector(this.Control.Project, this.Control.Project.GetDefaultName(typeof(StateVector))).GetConcreteItem();
            item.SetDefaultSize();
            return item;
        }
    }
}
