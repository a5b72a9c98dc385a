/*
 * Creates SysML viewpoint elements. CreateNewEntity builds a SysMLViewpoint named with the
 * project's default for that type and the tool's stereotype, converts it to its typed diagram
 * element, and adds the stereotype as a tag when one is set.
 */
using System;
using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.Core.Diagrams.BdDiagrams;

namespace ElleRen.DiagramTools.SysML
{
    public class ViewpointTool : EntityTool<ConcreteSysMLViewpoint>
    {
        /// <summary>
        /// The canvas-only constructor presets the viewpoint stereotype, so its default names and
        /// tags use it. The other constructor replaces it, and a null or empty value there means no
        /// tag is added.
        /// </summary>
        public ViewpointTool(CanvasProcessor canvas) : base(canvas) { this.stereotype = "viewpoint"; }

        public ViewpointTool(CanvasProcessor canvas, String stereotype)
            : base(canvas)
        {
            this.stereotype = stereotype;
        }

        public override ConcreteSysMLViewpoint CreateNewEntity()
        {
            var entity = (ConcreteSysMLViewpoint)new SysMLViewpoint(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(SysMLViewpoint), stereotype)).CreateTypedDiagramElement();

            if (!String.IsNullOrEmpty(this.stereotype))
            {
                entity.AddStereotype(Stereotype);
            }

            return entity;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLViewpoint);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLViewpoint);
        }
    }
}
