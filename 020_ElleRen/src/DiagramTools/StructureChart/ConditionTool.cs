/*
 * Palette tool that creates structure-chart condition elements. CreateNewEntity builds a Condition
 * model object in the canvas project, named with the project's default name for the Condition type
 * and the current stereotype. It then turns the object into its typed diagram element and tags it
 * with the stereotype when one is set.
 */
using System;
using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.StructureChart;
using ElleRen.Core.Diagrams.BdDiagrams;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.UmlDiagrams;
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
    public class ConditionTool : EntityTool<ConcreteCondition>
    {
        public ConditionTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteCondition CreateNewEntity()
        {
            var entity = (ConcreteCondition)new Condition(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(Condition),stereotype)).CreateTypedDiagramElement();
            
            // A null or empty stereotype adds no tag, though it is still passed to GetDefaultName.
            if (!String.IsNullOrEmpty(this.stereotype))
            {
                entity.AddStereotype(Stereotype);
            }
            
            return entity;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteCondition);
        }

        /// <summary>
        /// Names the model type, paired with the diagram type from GetConcreteElementType.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(Condition);
        }
    }
}
