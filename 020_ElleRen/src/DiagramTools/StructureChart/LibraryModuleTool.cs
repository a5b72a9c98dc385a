/*
 * Palette tool that creates structure-chart library modules. CreateNewEntity builds a
 * LibraryModule in the canvas project, named with the project's default for that type and the
 * current stereotype. It converts the module to its typed diagram element and tags it with the
 * stereotype when one is set.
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
    public class LibraryModuleTool : EntityTool<ConcreteLibraryModule>
    {
        public LibraryModuleTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteLibraryModule CreateNewEntity()
        {
            var entity = (ConcreteLibraryModule)new LibraryModule(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(LibraryModule),stereotype)).CreateTypedDiagramElement();
            
            // A null or empty stereotype adds no tag, though it is still passed to GetDefaultName.
            if (!String.IsNullOrEmpty(this.stereotype))
            {
                entity.AddStereotype(Stereotype);
            }
            
            return entity;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteLibraryModule);
        }

        /// <summary>
        /// Model-side type; GetConcreteElementType gives the matching diagram type that
        /// CreateNewEntity casts to.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(LibraryModule);
        }
    }
}
