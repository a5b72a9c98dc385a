/*
 * Creates ArchiMate specialization relations between ArchiMate entities. CreateRelationship builds
 * the model relation with an empty name, applies stereotypes to it and returns its diagram
 * element. CanBeItemInRelation limits the ends to IArchEntity items.
 */
using System;
using ElleRen.Core.DiagramItems.Archimate;
using ElleRen.Core.DiagramItems.Archimate.Relationships;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchSpecializationTool : RelationTool
    {
        public ArchSpecializationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            var r = new ArchSpecialization(this.Canvas.Project, "");
            AddStereotypeTo(r);
            // The cast throws InvalidCastException if CreateDiagramElement returns something other
            // than a ConcreteRelation.
            return (ConcreteRelation)r.CreateDiagramElement(System.Drawing.RectangleF.Empty);
        }

        protected override bool CanBeItemInRelation(IModelElement item)
        {
            // A null item fails the is test and is rejected, as is any model element that does not
            // implement IArchEntity.
            return item is IArchEntity;
        }

        public override bool IsSymmetric()
        {
            return false;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchSpecialization);
        }

        public override Type GetElementType()
        {
            return typeof(ArchSpecialization);
        }
    }
}
