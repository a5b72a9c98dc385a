/*
 * Provides the relation tool for a SysML include use-case relationship. It creates an unnamed
 * SysMLIncludeUseCaseRelationship, lets the base class add the stereotype, and returns the diagram
 * element cast to its concrete type. The relation is declared directional, and the type methods
 * report the model and diagram types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Visitors;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.RelationshipMapping;
using System;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    public class IncludeTool : RelationTool
    {
        public IncludeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            :
            base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            SysMLIncludeUseCaseRelationship include = new SysMLIncludeUseCaseRelationship(Canvas.Project, "");
            AddStereotypeTo(include);
            // The cast throws InvalidCastException if the created element is of any other diagram
            // type.
            return (ConcreteSysMLIncludeUseCaseRelationship)include.CreateDiagramElement();
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLIncludeUseCaseRelationship);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLIncludeUseCaseRelationship);
        }

        /// <summary>
        /// Returning false keeps the include directed, so swapping its two ends gives a different
        /// relationship.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }
    }
}
