/*
 * Draws flow connections between flowchart items. CreateRelationship builds an unnamed Flow,
 * tagged with the tool's stereotype when one is set. The base relation tool is told that only
 * IFlowChartItem elements may be ends and that the relation is not symmetric.
 */
using System;
using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Flowchart {
    public class FlowTool : Base.RelationTool {
        public FlowTool(CanvasProcessor canvas) : base(canvas) {
        }

        public override ConcreteRelation CreateRelationship() {
            Flow flow = new Flow(this.Canvas.Project, "");
            // A null or empty stereotype adds nothing to the flow.
            if(!String.IsNullOrEmpty(this.Stereotype)) {
                flow.AddStereotype(this.Stereotype);
            }
            return (ConcreteRelation)flow.CreateDiagramElement(RectangleF.Empty);
        }

        /// <summary>
        /// Elements that are not flowchart items are refused as ends of a flow.
        /// </summary>
        protected override bool CanBeItemInRelation(IModelElement item) {
            return item is IFlowChartItem;
        }

        public override bool IsSymmetric() {
            return false;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteFlow);
        }

        public override Type GetElementType() {
            return typeof(Flow);
        }
    }
}
