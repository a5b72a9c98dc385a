/*
 * Creates ErdChen entities for a diagram canvas. The constructor passes the canvas, definition and
 * typed parameters to the base tool. CreateNewEntity builds a model entity with the project's
 * default name and the entity type read from those parameters, wraps it in a diagram element, and
 * sizes it.
 */
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Canvas;

namespace ElleRen.Core.Diagramming.Tools.ErdChen
{
    using ModelingEnvironment;

    using DiagramItems;
    using DiagramItems.ErdChen;
    using System.Drawing;

    public class ErdChenEntityTool : EntityTool<ConcreteErdChenEntity>
    {
        
        public ErdChenEntityType Type
        {
            get
            {
                // The cast through object compiles whatever type Parameters is declared as; the
                // constructor accepts only ErdChenEntityToolParameters.
                return ((ErdChenEntityToolParameters)(object)Parameters).Type;
            }
        }

        public ErdChenEntityTool(CanvasProcessor canvas, ToolDefinition definition, ErdChenEntityToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteErdChenEntity> CreateNewEntity()
        {
            
            var createThis = new ErdChenEntity(Canvas.Project,
                                                Canvas.Project.GetDefaultName(typeof(ErdChenEntity))) { EntityType = Type }.CreateTypedDiagramElement(RectangleF.Empty);
            // The element starts from RectangleF.Empty, which has zero size, so this step gives it
            // its default dimensions.
            createThis.SetDefaultSize();
            return new CreationResult<ConcreteErdChenEntity>(createThis);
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
