/*
 * Entity tool for Chen relationship shapes of one ErdChenRelationshipType, taken from the tool
 * parameters and changeable through Type. CreateNewEntity builds an ErdChenRelationship with a
 * default name and sets its RelationshipType in the object initializer. It then creates the typed
 * diagram element from RectangleF.Empty and applies the default size. The result is wrapped in a
 * CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.ErdChen
{
    public class ErdChenRelationshipTool : EntityTool<ConcreteErdChenRelationship>
    {
        private ErdChenRelationshipType type;
        public ErdChenRelationshipType Type
        {
            get { return type; }
            set { type = value; }
        }

        public ErdChenRelationshipTool(CanvasProcessor canvas, ToolDefinition definition, ErdChenRelationshipToolParameters parameters)
            : base(canvas, definition, parameters)
        {
            this.type = parameters.Type;
        }

        public override CreationResult<ConcreteErdChenRelationship> CreateNewEntity()
        {
            ConcreteErdChenRelationship entity = new ErdChenRelationship(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ErdChenRelationship))) { RelationshipType = type }.CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            entity.SetDefaultSize();
            return new CreationResult<ConcreteErdChenRelationship>(entity);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteErdChenRelationship);
        }

        public override System.Type GetElementType()
        {
            return typeof(ErdChenRelationship);
        }
    }
}
