/*
 * Draws flow connections. CreateRelationship creates an unnamed SysMLFlowConnection, adds the
 * stereotype, and casts its diagram element to ConcreteSysMLFlowConnection. The getters report
 * those two types, and IsSymmetric reports false.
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
    /// Provides an implementation for creating SysML flow connections.
    /// </summary>
    public class FlowConnectionTool : RelationTool
    {
        public FlowConnectionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            // Relationship tools pass an empty name rather than asking the project for a default
            // name as entity tools do.
            SysMLFlowConnection element = new(Canvas.Project, "");
            AddStereotypeTo(element);
            // Throws InvalidCastException if the created element is not a
            // ConcreteSysMLFlowConnection.
            return (ConcreteSysMLFlowConnection)element.CreateDiagramElement(RectangleF.Empty);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLFlowConnection);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLFlowConnection);
        }

        /// <summary>
        /// Returns false to the RelationTool hook.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }
    }
}
