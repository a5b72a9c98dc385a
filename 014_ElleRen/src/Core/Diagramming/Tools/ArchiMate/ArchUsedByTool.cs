/*
 * Creates ArchiMate used-by relations between ArchiMate entities. CreateRelationship builds the
 * model relation with an empty name, applies stereotypes and returns its diagram element.
 * CanBeItemInRelation accepts only IArchEntity items.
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
    public class ArchUsedByTool : RelationTool
    {
        public ArchUsedByTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            var r = new ArchUsedBy(this.Canvas.Project, "");
            AddStereotypeTo(r);
            return (ConcreteRelation)r.CreateDiagramElement(System.Drawing.RectangleF.Empty);
        }

        protected override bool CanBeItemInRelation(IModelElement item)
        {
            // Any model element that does not implement IArchEntity is refused, and so is null.
            return item is IArchEntity;
        }

        public override bool IsSymmetric()
        {
            return false;
        }

        /// <summary>
        /// The concrete and model types reported here pair with the ArchUsedBy built in
        /// CreateRelationship.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchUsedBy);
        }

        public override Type GetElementType()
        {
            return typeof(ArchUsedBy);
        }
    }
}
