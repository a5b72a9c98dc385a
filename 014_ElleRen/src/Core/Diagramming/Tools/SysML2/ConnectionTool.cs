/*
 * Draws connections between diagram items. CreateRelationship creates an unnamed
 * SysMLConnectionUsage in the canvas project, applies the tool's stereotype to it, and turns it
 * into a diagram element typed as ConcreteSysMLConnection. The getters report that pair of types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Provides an implementation for creating SysML connections.
    /// </summary>
    public class ConnectionTool : RelationTool
    {
        public ConnectionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            // The connection gets an empty name instead of a project default name, and the
            // stereotype is attached before any diagram element exists for it.
            SysMLConnectionUsage element = new(Canvas.Project, "");
            AddStereotypeTo(element);
            // The cast throws InvalidCastException if CreateDiagramElement returns any other type.
            return (ConcreteSysMLConnection)element.CreateDiagramElement(RectangleF.Empty);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLConnection);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLConnectionUsage);
        }

        /// <summary>
        /// Overrides the RelationTool hook with false for this relationship kind.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }
    }
}
