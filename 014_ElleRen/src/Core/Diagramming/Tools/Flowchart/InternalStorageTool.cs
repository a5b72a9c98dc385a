/*
 * Canvas tool for flowchart InternalStorage blocks. CreateNewEntity creates the model element with
 * the project's default name for InternalStorage, turns it into a typed ConcreteInternalStorage
 * and applies its default size before wrapping it in a CreationResult.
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
    public class InternalStorageTool : EntityTool<ConcreteInternalStorage>
    {
        public InternalStorageTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteInternalStorage> CreateNewEntity()
        {
            var block = new InternalStorage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(InternalStorage))).CreateTypedDiagramElement(RectangleF.Empty);

            // The block starts from RectangleF.Empty, which has zero width and height, so it is
            // sized here.
            block.SetDefaultSize();

            return new CreationResult<ConcreteInternalStorage>(block);
        }

        /// <summary>
        /// Must stay consistent with the element type built in CreateNewEntity.
        /// </summary>
        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteInternalStorage);
        }

        public override System.Type GetElementType()
        {
            return typeof(InternalStorage);
        }
    }
}
