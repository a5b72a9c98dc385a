/*
 * Drawing tool that creates ArchiMate flow relations. CreateRelationship builds a new ArchFlow
 * with an empty name in the canvas project, adds the tool's stereotype when one is set, and
 * returns its diagram connector. CanBeItemInRelation accepts only IArchEntity items as ends, and
 * the two type getters pair the ArchFlow model type with its ConcreteArchFlow diagram type.
 */
using System;
using System.Drawing;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.Containers;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Archimate.Relationships;
using ElleRen.Core.DiagramItems.Archimate;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.ArchiMate
{
    public class ArchFlowTool : RelationTool
    {
        public ArchFlowTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            var element = new ArchFlow(this.Canvas.Project, "");
            // A null or empty stereotype is skipped, so the flow is created with no stereotype at
            // all.
            if (!string.IsNullOrEmpty(this.Stereotype))
            {
                element.AddStereotype(this.Stereotype);
            }
            // The diagram element starts with empty bounds; the direct cast throws if
            // CreateDiagramElement returns anything other than a ConcreteRelation.
            return (ConcreteRelation)element.CreateDiagramElement(RectangleF.Empty);
        }

        protected override bool CanBeItemInRelation(IModelElement item)
        {
            return item is IArchEntity;
        }

        public override bool IsSymmetric()
        {
            // Returns false on every call.
            return false;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchFlow);
        }

        public override Type GetElementType()
        {
            return typeof(ArchFlow);
        }
    }
}
