/*
 * Canvas tool that adds flowchart PredefinedProcess blocks. Each call to CreateNewEntity makes a
 * new PredefinedProcess model element in the canvas's project, named by the project's default for
 * that type, and converts it to a ConcretePredefinedProcess created from an empty rectangle.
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
    public class PredefinedProcessTool : EntityTool<ConcretePredefinedProcess>
    {
        public PredefinedProcessTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcretePredefinedProcess> CreateNewEntity()
        {
            var block = new PredefinedProcess(Canvas.Project, Canvas.Project.GetDefaultName(typeof(PredefinedProcess))).CreateTypedDiagramElement(RectangleF.Empty);

            // Gives the block its default dimensions, since it was created from the zero-size
            // RectangleF.Empty.
            block.SetDefaultSize();

            return new CreationResult<ConcretePredefinedProcess>(block);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcretePredefinedProcess);
        }

        /// <summary>
        /// Model-side counterpart of GetConcreteElementType.
        /// </summary>
        public override System.Type GetElementType()
        {
            return typeof(PredefinedProcess);
        }
    }
}
