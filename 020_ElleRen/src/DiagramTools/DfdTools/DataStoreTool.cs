/*
 * Creates data-flow data store entities: each call builds a new DfdDataStore with the project's
 * default name and returns its concrete entity at its default size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.DataFlow;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.DfdTools
{
    public class DataStoreTool : EntityTool
    {
        public DataStoreTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override ConcreteEntity CreateNewEntity()
        {
            // The concrete item starts from an empty rectangle. SetDefaultSize then gives it the
            // type's standard size, since this tool has no definition to supply one.
            ConcreteEntity created = (ConcreteEntity)new DfdDataStore(Control.Project, Control.Project.GetDefaultName(typeof(DfdDataStore))).GetConcreteItem(RectangleF.Empty);
            created.SetDefaultSize();
            return created;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteDfdDataStore);
        }

        public override Type GetElementType()
        {
            return typeof(DfdDataStore);
        }
    }
}
