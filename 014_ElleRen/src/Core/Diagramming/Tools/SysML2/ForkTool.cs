/*
 * Places a fork node. CreateNewEntity names a new SysMLForkNode from the project default, builds
 * its ConcreteSysMLForkNode starting at RectangleF.Empty, and applies the default size. The two
 * getters report that model and diagram pair of types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Creates a Fork Node element.
    /// </summary>
    public class ForkTool : EntityTool<ConcreteSysMLForkNode>
    {
        public ForkTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLForkNode> CreateNewEntity()
        {
            // Because RectangleF.Empty has zero width and height, the element is usable only after
            // SetDefaultSize has been applied on the next line.
            ConcreteSysMLForkNode element = (new SysMLForkNode(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLForkNode), null)))
                .CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLForkNode>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLForkNode);
        }

        /// <summary>
        /// Must match the type passed to GetDefaultName in CreateNewEntity.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(SysMLForkNode);
        }
    }
}
