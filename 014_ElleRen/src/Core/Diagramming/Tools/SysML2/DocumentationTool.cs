/*
 * Places a documentation element on the canvas. CreateNewEntity names a new SysMLDocumentation
 * from the project default, builds its ConcreteSysMLDocumentation starting at RectangleF.Empty,
 * and then applies the default size. The getters report the same two types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Creates a SysML documentation element.
    /// </summary>
    public class DocumentationTool : EntityTool<ConcreteSysMLDocumentation>
    {
        public DocumentationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLDocumentation> CreateNewEntity()
        {
            // The name comes from Canvas.Project.GetDefaultName for the SysMLDocumentation type,
            // so the project, not this tool, decides the text.
            ConcreteSysMLDocumentation element = (new SysMLDocumentation(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLDocumentation), null)))
                .CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLDocumentation>(element);
        }

        /// <summary>
        /// Must name the class of the element that CreateNewEntity returns.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLDocumentation);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLDocumentation);
        }
    }
}
