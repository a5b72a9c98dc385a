/*
 * Palette tool that creates SysML constraint properties. CreateNewEntity gets a default name from
 * the project for this type and stereotype, wraps the new element in its concrete diagram item,
 * and attaches the stereotype if one is set, while the two getters name the model and concrete
 * types it yields.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML;
namespace ElleRen.DiagramTools.SysMLTools
{
    public class ConstraintPropertyTool : DiagramTools.BaseTools.EntityTool
    {
        public ConstraintPropertyTool(SimDiagramControl control)
            : base(control)
        {
        }
        public ConstraintPropertyTool(SimDiagramControl control, string stereotype)
            : base(control)
        {
            this.stereotype = stereotype;
        }
        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity item = new SysMLConstraintProperty(Control.Project, Control.Project.GetDefaultName(typeof(SysMLConstraintProperty), stereotype)).GetConcreteItem();
            // A null or empty stereotype adds nothing.
            if (!string.IsNullOrEmpty(stereotype))
            {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLConstraintProperty);
        }
        public override Type GetElementType()
        {
            return typeof(SysMLConstraintProperty);
        }
    }
}
