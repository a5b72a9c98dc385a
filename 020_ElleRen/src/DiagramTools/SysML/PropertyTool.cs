/*
 * Creates SysML property elements. CreateNewEntity builds a SysMLProperty named with the project's
 * default for that type and the tool's stereotype, converts it to its typed diagram element, and
 * adds the stereotype as a tag when one is set.
 */
using System;
using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.Core.Diagrams.BdDiagrams;

namespace ElleRen.DiagramTools.SysML
{
    public class PropertyTool : EntityTool<ConcreteSysMLProperty>
    {
        public PropertyTool(CanvasProcessor canvas) : base(canvas) { }

        /// <summary>
        /// Presets the stereotype that CreateNewEntity later uses for both the default name and the
        /// tag.
        /// </summary>
        public PropertyTool(CanvasProcessor canvas, String stereotype)
            : base(canvas)
        {
            this.stereotype = stereotype;
        }

        public override ConcreteSysMLProperty CreateNewEntity()
        {
            var entity = (ConcreteSysMLProperty)new SysMLProperty(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(SysMLProperty), stereotype)).CreateTypedDiagramElement();

            // A null or empty stereotype adds no tag.
            if (!String.IsNullOrEmpty(this.stereotype))
            {
                entity.AddStereotype(Stereotype);
            }

            return entity;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLProperty);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLProperty);
        }
    }
}
