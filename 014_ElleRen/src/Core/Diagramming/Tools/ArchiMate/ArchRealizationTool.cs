/*
 * Canvas tool that draws realization relations. CreateRelationship builds an unnamed
 * ArchRealization model element, applies the stereotypes to it, then converts it to a
 * ConcreteRelation. CanBeItemInRelation admits only IArchEntity items as ends, and IsSymmetric
 * returns false. Unlike the entity tools, stereotypes are applied to the model element before the
 * diagram element is created.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Archimate;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Archimate.Relationships;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Physical.Ecosystem;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchRealizationTool : RelationTool
    {
        public ArchRealizationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : 
            base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            // The relation is created with an empty name rather than a project default name.
            var element = new ArchRealization(Canvas.Project, "");
            AddStereotypeTo(element);
            // This uses CreateDiagramElement, not the typed variant, and casts the result. The
            // cast throws if the result is not a ConcreteRelation.
            var concrete = (ConcreteRelation)element.CreateDiagramElement();
            return concrete;
        }

        protected override bool CanBeItemInRelation(IModelElement item)
        {
            // Any model element that does not implement IArchEntity is rejected as an end of this
            // relation.
            return item is IArchEntity;
        }

        public override bool IsSymmetric()
        {
            // Realization reports itself as not symmetric, so its two ends are not declared
            // interchangeable.
            return false;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchRealization);
        }

        public override Type GetElementType()
        {
            return typeof(ArchRealization);
        }
    }
}
