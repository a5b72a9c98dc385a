/*
 * Canvas tool that places flowchart StartEndSymbol blocks. CreateNewEntity constructs a
 * StartEndSymbol model element in the canvas's project, asks the project for a default name for
 * that type, converts it to a ConcreteStartEndSymbol with empty bounds and applies the default
 * size.
 */
using System.Drawing;

using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.Projecting;
using ElleRen.Core.Serialization.Diagrams;

namespace ElleRen.Core.Diagramming.Tools.Flowchart
{
    public class StartEndSymbolTool : EntityTool<ConcreteStartEndSymbol>
    {
        public StartEndSymbolTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteStartEndSymbol> CreateNewEntity()
        {
            var block = new StartEndSymbol(Canvas.Project, Canvas.Project.GetDefaultName(typeof(StartEndSymbol))).CreateTypedDiagramElement(RectangleF.Empty);

            // Needed because the block was created from RectangleF.Empty, a rectangle with zero
            // width and height.
            block.SetDefaultSize();

            return new CreationResult<ConcreteStartEndSymbol>(block);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteStartEndSymbol);
        }

        public override System.Type GetElementType()
        {
            return typeof(StartEndSymbol);
        }
    }
}
