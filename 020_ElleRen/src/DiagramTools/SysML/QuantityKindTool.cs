/*
 * Creates SysML quantity kind elements. CreateNewEntity builds a SysMLQuantityKind named with the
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
    public class QuantityKindTool : EntityTool<ConcreteSysMLQuantityKind>
    {
        public QuantityKindTool(CanvasProcessor canvas) : base(canvas) { }

        /// <summary>
        /// Presets the stereotype that CreateNewEntity uses both for the default name and for the
        /// tag.
        /// </summary>
        public QuantityKindTool(CanvasProcessor canvas, String stereotype)
            : base(canvas)
        {
            this.stereotype = stereotype;
        }

        public override ConcreteSysMLQuantityKind CreateNewEntity()
        {
            var entity = (ConcreteSysMLQuantityKind)new SysMLQuantityKind(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(SysMLQuantityKind), stereotype)).CreateTypedDiagramElement();

            // A null or empty stereotype skips the tag but is still passed to GetDefaultName.
            if (!String.IsNullOrEmpty(this.stereotype))
            {
                entity.AddStereotype(Stereotype);
            }

            return entity;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLQuantityKind);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLQuantityKind);
        }
    }
}
