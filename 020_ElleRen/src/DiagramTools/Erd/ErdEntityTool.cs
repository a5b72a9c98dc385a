/*
 * Creates ERD entities for the canvas. CreateNewEntity and GetElement each build a separate new
 * entity through CreateNewErdEntity. The type getters tell the base tool which model type and
 * which diagram type it produces.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Erd
{
    public class ErdEntityTool : EntityTool<ConcreteErdEntity>
    {
        public ErdEntityTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override void PenDown(PenEventArgs e)
        {
            base.PenDown(e);
        }

        public override CreationResult<ConcreteErdEntity> CreateNewEntity()
        {
            // Wraps a newly built entity in a CreationResult, so every call yields a different
            // entity.
            return new CreationResult<ConcreteErdEntity>(CreateNewErdEntity());
        }

        public virtual ConcreteErdEntity CreateNewErdEntity()
        {
            // The entity is named with the project's default name for ErdEntity and starts from
            // empty bounds; SetDefaultSize below gives it its real size.
            var e = new ErdEntity(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ErdEntity))).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            // Nullability display is copied from the global default element settings when the
            // entity is created.
            e.ShowNullability = DefaultElementSettings.GlobalDefault.DefaultShowNullability;

            e.SetDefaultSize();
            return e;
        }

        public override ElleRen.Core.Projecting.IConcreteDiagramElement GetElement()
        {
            // Builds a fresh entity on each call instead of returning one made earlier.
            return CreateNewErdEntity();
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteErdEntity);
        }

        public override Type GetElementType()
        {
            return typeof(ErdEntity);
        }
    }
}
