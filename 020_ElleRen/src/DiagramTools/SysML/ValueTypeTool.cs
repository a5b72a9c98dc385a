/*
 * Creates SysML value type elements. CreateNewEntity builds a SysMLValueType named with the
 * project's default for that type and the tool's stereotype, and sets its composite-structure flag
 * from the tool. It then converts the value type to its typed diagram element and adds the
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
    public class ValueTypeTool : EntityTool<ConcreteSysMLValueType>
    {
        /// <summary>
        /// Defaults to true; only the three-argument constructor or the setter changes it. Each
        /// CreateNewEntity call reads the current value, so a change affects only later elements.
        /// </summary>
        private Boolean allowCompositeStructure = true;
        public Boolean AllowCompositeStructure
        {
            get { return allowCompositeStructure; }
            set { allowCompositeStructure = value; }
        }

        public ValueTypeTool(CanvasProcessor canvas) : base(canvas) { }

        public ValueTypeTool(CanvasProcessor canvas, String stereotype)
            : base(canvas)
        {
            this.stereotype = stereotype;
        }

        public ValueTypeTool(CanvasProcessor canvas, String stereotype, Boolean allowCompositeStructure)
            : base(canvas)
        {
            this.stereotype = stereotype;
            this.allowCompositeStructure = allowCompositeStructure;
        }

        public override ConcreteSysMLValueType CreateNewEntity()
        {
            // The flag is set through an object initializer, so the model object already carries
            // it when its diagram element is created.
            var entity = (ConcreteSysMLValueType)new SysMLValueType(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(SysMLValueType), stereotype)) { AllowCompositeStructure = allowCompositeStructure }.CreateTypedDiagramElement();

            // A null or empty stereotype skips the tag but is still passed to GetDefaultName.
            if (!String.IsNullOrEmpty(this.stereotype))
            {
                entity.AddStereotype(Stereotype);
            }

            return entity;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLValueType);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLValueType);
        }
    }
}
