/*
 * Places JSD entities. CreateNewEntity builds an Entity model element named with the project's
 * default name and returns its ConcreteJsdEntity item at the default size.
 */
using System;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.JsdTools
{
    public class JsdEntityTool : EntityTool
    {
        public JsdEntityTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteJsdEntity);
        }

        public override Type GetElementType()
        {
            // The model type is Entity, while the concrete type is ConcreteJsdEntity.
            return typeof(Entity);
        }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteJsdEntity entity = (ConcreteJsdEntity)new Entity(this.Control.Project, this.Control.Project.GetDefaultName(typeof(Entity))).GetConcreteItem();
            entity.SetDefaultSize();
            return entity;
        }
    }
}
