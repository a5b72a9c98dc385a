/*
 * Palette tool that creates SysML constraint blocks for a diagram. CreateNewEntity asks the
 * project for a default name for this type and stereotype, copies the tool's composite-structure
 * flag onto the new element, and returns the element's concrete diagram item, with the stereotype
 * attached when one is set. The two type getters report the model and concrete types this tool
 * produces.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML;
namespace ElleRen.DiagramTools.SysMLTools
{
    public class ConstraintBlockTool : DiagramTools.BaseTools.EntityTool
    {
        /// <summary>
        /// Defaults to true, so tools built with the one- or two-argument constructors create
        /// blocks that allow composite structure.
        /// </summary>
        private bool allowCompositeStructure = true;
        public bool AllowCompositeStructure
        {
            get
            {
                return allowCompositeStructure;
            }
            set
            {
                allowCompositeStructure = value;
            }
        }
        public ConstraintBlockTool(SimDiagramControl control)
            : base(control)
        {
        }
        public ConstraintBlockTool(SimDiagramControl control, string stereotype)
            : base(control)
        {
            this.stereotype = stereotype;
        }

        public ConstraintBlockTool(SimDiagramControl control, string stereotype, bool allowCompositeStructure)
            : base(control)
        {
            this.stereotype = stereotype;
            this.allowCompositeStructure = allowCompositeStructure;
        }
        public override ConcreteEntity CreateNewEntity()
        {
            // The flag is set in the object initializer, before GetConcreteItem is called on the
            // element.
            ConcreteEntity item = new SysMLConstraintBlock(Control.Project, Control.Project.GetDefaultName(typeof(SysMLConstraintBlock), stereotype)) { AllowCompositeStructure = allowCompositeStructure }.GetConcreteItem();
            // A null or empty stereotype leaves the item without one.
            if (!string.IsNullOrEmpty(stereotype))
            {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLConstraintBlock);
        }
        public override Type GetElementType()
        {
            return typeof(SysMLConstraintBlock);
        }
    }
}
