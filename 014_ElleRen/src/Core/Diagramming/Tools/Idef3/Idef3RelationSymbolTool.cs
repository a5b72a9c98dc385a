/*
 * Provides the canvas tool that creates IDEF3 relation symbols. CreateNewEntity names a new
 * Idef3RelationSymbol through the project's default naming, turns it into its typed diagram
 * element from an empty rectangle and sizes it with SetDefaultSize; no tool parameters are read.
 * The type getters report the model and diagram types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Idef3;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3RelationSymbolTool : EntityTool<ConcreteIdef3RelationSymbol>
    {
        public Idef3RelationSymbolTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteIdef3RelationSymbol> CreateNewEntity()
        {
            ConcreteIdef3RelationSymbol entity = new Idef3RelationSymbol(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Idef3RelationSymbol), null)).CreateTypedDiagramElement(RectangleF.Empty);
            entity.SetDefaultSize();
            return new CreationResult<ConcreteIdef3RelationSymbol>(entity);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef3RelationSymbol);
        }

        public override Type GetElementType()
        {
            return typeof(Idef3RelationSymbol);
        }
    }
}
