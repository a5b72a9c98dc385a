/*
 * Canvas tool that places new flowchart Document blocks on the canvas. CreateNewEntity makes a
 * Document model element in the canvas's project under the project's default name for that type,
 * converts it to a ConcreteDocument and sizes it, while the two type getters report the diagram
 * and model types the tool works with.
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
    public class DocumentTool : EntityTool<ConcreteDocument>
    {
        public DocumentTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteDocument> CreateNewEntity()
        {
            var block = new Document(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Document))).CreateTypedDiagramElement(RectangleF.Empty);

            // Called after creation because the block was built from RectangleF.Empty, whose width
            // and height are zero.
            block.SetDefaultSize();

            return new CreationResult<ConcreteDocument>(block);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteDocument);
        }

        public override System.Type GetElementType()
        {
            return typeof(Document);
        }
    }
}
