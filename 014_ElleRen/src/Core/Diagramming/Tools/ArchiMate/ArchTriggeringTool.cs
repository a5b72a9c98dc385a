/*
 * Creates ArchiMate triggering relations between ArchiMate entities. Each CreateRelationship call
 * makes a new unnamed model relation, stamps the tool's stereotypes on it, and hands back its
 * diagram element as a ConcreteRelation.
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
    public class ArchTriggeringTool : RelationTool
    {
        public ArchTriggeringTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            var r = new ArchTriggering(this.Canvas.Project, "");
            // Stereotypes are applied to the model relation before its diagram element exists.
            AddStereotypeTo(r);
            return (ConcreteRelation)r.CreateDiagramElement(System.Drawing.RectangleF.Empty);
        }

        protected override bool CanBeItemInRelation(IModelElement item)
        {
            return item is IArchEntity;
        }

        /// <summary>
        /// Returns false, so the relation is not treated as symmetric.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchTriggering);
        }

        public override Type GetElementType()
        {
            return typeof(ArchTriggering);
        }
    }
}
