/*
 * Entity tool for Chen entity-relationship diagrams that places entities of one ErdChenEntityType.
 * CreateNewEntity builds an ErdChenEntity model element with the tool's current type and a default
 * name, takes its typed diagram element and applies the default size. Changing Type after
 * construction affects every entity created afterwards.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ErdChen
{
    public class ErdChenEntityTool : EntityTool<ConcreteErdChenEntity>
    {
        private ErdChenEntityType type;
        public ErdChenEntityType Type
        {
            get { return type; }
            set { type = value; }
        }

        public ErdChenEntityTool(CanvasProcessor canvas, ErdChenEntityType type)
            : base(canvas)
        {
            this.type = type;
        }

        public override ConcreteErdChenEntity CreateNewEntity()
        {
            ConcreteErdChenEntity entity = new ErdChenEntity(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ErdChenEntity)), type).CreateTypedDiagramElement();
            entity.SetDefaultSize();
            return entity;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteErdChenEntity);
        }

        public override System.Type GetElementType()
        {
            return typeof(ErdChenEntity);
        }
    }
}
