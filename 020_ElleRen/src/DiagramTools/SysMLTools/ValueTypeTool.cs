/*
 * Palette tool that creates SysML value types. CreateNewEntity takes a default name from the
 * project for the type and stereotype, copies the tool's composite-structure flag onto the new
 * element, and returns its concrete diagram item, with the stereotype attached when one is set.
 * The getters report the model and concrete types this tool produces.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML;
namespace ElleRen.DiagramTools.SysMLTools
{
    public class ValueTypeTool : DiagramTools.BaseTools.EntityTool
    {
        /// <summary>
        /// Starts as true, so the one- and two-argument constructors yield value types that allow
        /// composite structure; only the three-argument constructor or the setter changes it.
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
        public ValueTypeTool(SimDiagramControl control)
            : base(control)
        {
        }
        public ValueTypeTool(SimDiagramControl control, string stereotype)
            : base(control)
        {
            this.stereotype = stereotype;
        }

        public ValueTypeTool(SimDiagramControl control,string stereotype, bool allowCompositeStructure)
            : base(control)
        {
            this.stereotype = stereotype;
            this.allowCompositeStructure = allowCompositeStructure;
        }

        public override ConcreteEntity CreateNewEntity()
        {
            // The flag is assigned in the object initializer, before GetConcreteItem runs on the
            // element.
            ConcreteEntity item = new SysMLValueType(Control.Project, Control.Project.GetDefaultName(typeof(SysMLValueType), stereotype)){AllowCompositeStructure=allowCompositeStructure}.GetConcreteItem();
            // A null or empty stereotype leaves the item without one.
            if (!string.IsNullOrEmpty(stereotype))
            {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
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
