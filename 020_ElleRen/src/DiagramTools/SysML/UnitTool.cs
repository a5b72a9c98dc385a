/*
 * Creates SysML unit elements. CreateNewEntity builds a SysMLUnit named with the project's default
 * for that type and the tool's stereotype, converts it to its typed diagram element, and adds the
 * stereotype as a tag when one is set.
 */
using System;
using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.Core.Diagrams.BdDiagrams;

namespace ElleRen.DiagramTools.SysML
{
    public class UnitTool : EntityTool<ConcreteSysMLUnit>
    {
        public UnitTool(CanvasProcessor canvas) : base(canvas) { }

        /// <summary>
        /// Presets the stereotype that CreateNewEntity uses for both the default name and the tag.
        /// </summary>
        public UnitTool(CanvasProcessor canvas, String stereotype)
            : base(canvas)
        {
            this.stereotype = stereotype;
        }

        public override ConcreteSysMLUnit CreateNewEntity()
        {
            var entity = (ConcreteSysMLUnit)new SysMLUnit(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(SysMLUnit), stereotype)).CreateTypedDiagramElement();

            // A null or empty stereotype skips the tag but still takes part in naming.
            if (!String.IsNullOrEmpty(this.stereotype))
            {
                entity.AddStereotype(Stereotype);
            }

            return entity;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLUnit);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLUnit);
        }
    }
}
