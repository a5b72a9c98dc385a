/*
 * Places JSD data streams. CreateNewEntity builds a DataStream named with the project's default
 * name for that type and returns its concrete item at the default size.
 */
using System;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.JsdTools
{
    public class DataStreamTool : EntityTool
    {
        public DataStreamTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteDataStream);
        }

        public override Type GetElementType()
        {
            return typeof(DataStream);
        }

        public override ConcreteEntity CreateNewEntity()
        {
            // The cast to ConcreteDataStream gives access to SetDefaultSize before the item is
            // returned.
            ConcreteDataStream item = (ConcreteDataStream)new DataStream(this.Control.Project, this.Control.Project.GetDefaultName(typeof(DataStream))).GetConcreteItem();
            item.SetDefaultSize();
            return item;
        }

    }
}
