/*
 * Places a connection usage as an entity on the canvas rather than as a relationship.
 * CreateNewEntity names a new SysMLConnectionUsage from the project default and wraps it directly
 * in a ConcreteSysMLConnectionUsage. It then sizes the element and returns it in a CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;
using System;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Creates a ConnectionUsage element.
    /// </summary>
    public class ConnectionUsageTool : EntityTool<ConcreteSysMLConnectionUsage>
    {
        public ConnectionUsageTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLConnectionUsage> CreateNewEntity()
        {
            // Unlike the neighbouring tools, this one calls the concrete element's constructor on
            // the model element instead of using CreateTypedDiagramElement, so no starting
            // rectangle is passed.
            ConcreteSysMLConnectionUsage element = new ConcreteSysMLConnectionUsage(
                new SysMLConnectionUsage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLConnectionUsage), null)));
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLConnectionUsage>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLConnectionUsage);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLConnectionUsage);
        }
    }
}
