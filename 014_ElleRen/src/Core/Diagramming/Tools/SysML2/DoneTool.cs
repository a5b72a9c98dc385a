/*
 * Places a done node. CreateNewEntity asks the project for a default name for SysMLDoneNode,
 * creates the model element and its ConcreteSysMLDoneNode, and sizes the result. The type getters
 * report that model and diagram pair.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Creates a Done Node element.
    /// </summary>
    public class DoneTool : EntityTool<ConcreteSysMLDoneNode>
    {
        public DoneTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLDoneNode> CreateNewEntity()
        {
            // CreateTypedDiagramElement receives RectangleF.Empty, which has zero width and
            // height, so the element's dimensions are set only by the SetDefaultSize call that
            // follows.
            ConcreteSysMLDoneNode element = (new SysMLDoneNode(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLDoneNode), null)))
                .CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLDoneNode>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLDoneNode);
        }

        /// <summary>
        /// Reports the model type, matching the type that CreateNewEntity builds.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(SysMLDoneNode);
        }
    }
}
