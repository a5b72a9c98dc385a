/*
 * Places a connection definition on the canvas. CreateNewEntity creates a
 * SysMLConnectionDefinition in the canvas project under the project's default name, wraps it in
 * its concrete diagram element and sizes it. The two type getters report the diagram type and
 * model type that this tool produces.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Creates a ConnectionDefinition element.
    /// </summary>
    public class ConnectionDefinitionTool : EntityTool<ConcreteSysMLConnectionDefinition>
    {
        public ConnectionDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLConnectionDefinition> CreateNewEntity()
        {
            // The diagram element starts from RectangleF.Empty, which has zero width and height at
            // the origin, so SetDefaultSize on the next step is what sets its size.
            ConcreteSysMLConnectionDefinition element = (new SysMLConnectionDefinition(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLConnectionDefinition), null)))
                .CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLConnectionDefinition>(element);
        }

        /// <summary>
        /// Keep both type getters matched to the types that CreateNewEntity actually builds.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLConnectionDefinition);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLConnectionDefinition);
        }
    }
}
