/*
 * Places JSD controlled data streams. CreateNewEntity builds a ControlledDataStream named with the
 * project's default name for that type and returns its concrete item at the default size. The type
 * methods report the model and concrete types.
 */
using System;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.JsdTools
{
    public class ControlledDataStreamTool : EntityTool
    {
        public ControlledDataStreamTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteControlledDataStream);
        }

        public override Type GetElementType()
        {
            return typeof(ControlledDataStream);
        }

        public override ConcreteEntity CreateNewEntity()
        {
            // The cast to the concrete type gives access to SetDefaultSize before the item is
            // returned.
            ConcreteControlledDataStream item = (ConcreteControlledDataStream)new ControlledDataStream(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ControlledDataStream))).GetConcreteItem();
            item.SetDefaultSize();
            return item;
        }
    }
}
