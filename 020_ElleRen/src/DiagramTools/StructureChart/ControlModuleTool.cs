/*
 * Palette tool that creates structure-chart control modules. CreateNewEntity builds a
 * ControlModule in the canvas project, named with the project's default for that type and the
 * current stereotype. It converts the module to its typed diagram element and adds the stereotype
 * as a tag when one is set.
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
    public class ControlModuleTool : EntityTool<ConcreteControlModule>
    {
        public ControlModuleTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteControlModule CreateNewEntity()
        {
            var entity = (ConcreteControlModule)new ControlModule(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(ControlModule), stereotype)).CreateTypedDiagramElement();

            // A null or empty stereotype adds no tag, though it still takes part in the
            // default-name lookup.
            if (!String.IsNullOrEmpty(this.stereotype))
            {
                entity.AddStereotype(Stereotype);
            }

            return entity;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteControlModule);
        }

        /// <summary>
        /// Model-side type; GetConcreteElementType gives the diagram-side type that CreateNewEntity
        /// casts to.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(ControlModule);
        }
    }
}
