/*
 * Palette tool that creates SysML constraint-property parameters. CreateNewEntity gets a default
 * name from the project for the type and stereotype, wraps the new element in its concrete diagram
 * item, attaches the stereotype when one is set, and then applies the default size. The getters
 * report the model and concrete types it yields.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML;
namespace ElleRen.DiagramTools.UmlTools
{
    public class ConstraintPropertyParameterTool : DiagramTools.BaseTools.EntityTool
    {
        public ConstraintPropertyParameterTool(SimDiagramControl control)
            : base(control)
        {
        }
        public ConstraintPropertyParameterTool(SimDiagramControl control, string stereotype)
            : base(control)
        {
            this.stereotype = stereotype;
        }
        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity item = new SysMLConstraintPropertyParameter(Control.Project, Control.Project.GetDefaultName(typeof(SysMLConstraintPropertyParameter), stereotype)).GetConcreteItem();
            if (!string.IsNullOrEmpty(stereotype))
            {
                item.Stereotypes.Add(Stereotype);
            }
            // Applied after the stereotype is attached, just before the item is returned.
            item.SetDefaultSize();
            return item;
        }
        public override Type GetElementType()
        {
            return typeof(SysMLConstraintPropertyParameter);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLConstraintPropertyParameter);
        }
    }
}
