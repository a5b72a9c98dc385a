/*
 * Draws expose relationships. CreateRelationship makes an unnamed SysMLExposeRelationship in the
 * canvas project, applies the tool's stereotype, and converts it to a
 * ConcreteSysMLExposeRelationship. The getters report those types, and IsSymmetric reports false.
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
    /// Provides an implementation for creating SysML expose relationships.
    /// </summary>
    public class ExposeTool : RelationTool
    {
        public ExposeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            // The relationship starts with an empty name, and AddStereotypeTo works on the model
            // element before any diagram element exists.
            SysMLExposeRelationship element = new(Canvas.Project, "");
            AddStereotypeTo(element);
            // The cast throws InvalidCastException if CreateDiagramElement returns another
            // concrete type.
            return (ConcreteSysMLExposeRelationship)element.CreateDiagramElement(RectangleF.Empty);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLExposeRelationship);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLExposeRelationship);
        }

        /// <summary>
        /// Supplies false to RelationTool for expose relationships.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }
    }
}
