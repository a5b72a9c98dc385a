/*
 * Palette tool that creates structure-chart loop elements. CreateNewEntity builds a Loop in the
 * canvas project, named with the project's default for the Loop type and the current stereotype.
 * It converts the loop to its typed diagram element and tags it with the stereotype when one is
 * set.
 */
using System;
using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.StructureChart;
using ElleRen.Core.Diagrams.BdDiagrams;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.ClassItems;
using ElleRen.Core.DiagramItems.ClassDiagram;
using ElleRen.Core.Akka;
using ElleRen.Core.Utilities;
using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramItems.StateMachineItems;
using ElleRen.Core.MathML;

namespace ElleRen.DiagramTools.StructureChart
{
    public class LoopTool : EntityTool<ConcreteLoop>
    {
        public LoopTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteLoop CreateNewEntity()
        {
            var entity = (ConcreteLoop)new Loop(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(Loop),stereotype)).CreateTypedDiagramElement();
            
            // A null or empty stereotype adds no tag but still takes part in the name lookup.
            if (!String.IsNullOrEmpty(this.stereotype))
            {
                entity.AddStereotype(Stereotype);
            }
            
            return entity;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteLoop);
        }

        public override Type GetElementType()
        {
            return typeof(Loop);
        }
    }
}
