/*
 * Draws definition relationships. CreateRelationship creates an unnamed
 * SysMLDefinitionRelationship in the canvas project, stereotypes it through the RelationTool
 * helper and converts it to a ConcreteSysMLDefinitionRelationship. The getters report those two
 * types, and IsSymmetric reports false.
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
    /// Provides an implementation for creating SysML definition relationships.
    /// </summary>
    public class DefinitionTool : RelationTool
    {
        public DefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            // An empty name is used here, unlike entity tools, which ask the project for a default
            // name.
            SysMLDefinitionRelationship element = new(Canvas.Project, "");
            AddStereotypeTo(element);
            // The explicit cast narrows the base CreateDiagramElement result and throws if the
            // type differs.
            return (ConcreteSysMLDefinitionRelationship)element.CreateDiagramElement(RectangleF.Empty);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLDefinitionRelationship);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLDefinitionRelationship);
        }

        /// <summary>
        /// Hands false to the RelationTool hook for this relationship kind.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }
    }
}
