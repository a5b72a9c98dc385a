/*
 * Relation tool for data-flow diagrams. CreateRelationship makes a DfdDataFlow model element in
 * the canvas's project, copies the tool's stereotype onto it when one is set, and returns its
 * diagram element cast to ConcreteRelation. Only IDfdEntity items may be linked, and IsSymmetric
 * returns false.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.DataFlow;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Dfd
{
    public class DataFlowTool : RelationTool
    {
        public DataFlowTool(CanvasProcessor canvas)
            : base(canvas)
        { }

        public override ConcreteRelation CreateRelationship()
        {
            var dataFlow = new DfdDataFlow(Canvas.Project);
            // A null or empty stereotype is skipped, so the flow gets no stereotype at all.
            if (!string.IsNullOrEmpty(Stereotype))
            {
                dataFlow.AddStereotype(Stereotype);
            }
            return (ConcreteRelation)dataFlow.CreateDiagramElement();
        }

        protected override bool CanBeItemInRelation(IModelElement item)
        {
            return item is IDfdEntity;
        }

        public override bool IsSymmetric()
        {
            return false;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteDfdDataFlow);
        }

        public override System.Type GetElementType()
        {
            return typeof(DfdDataFlow);
        }
    }
}
