/*
 * Palette tool that creates SysML properties. CreateNewEntity asks the project for a default name
 * for SysMLProperty and the stereotype, builds the concrete diagram item from the new element, and
 * adds the stereotype only when it is non-empty, while the getters report the model and concrete
 * types produced.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML;
namespace ElleRen.DiagramTools.SysMLTools
{
    public class PropertyTool : DiagramTools.BaseTools.EntityTool
    {
        public PropertyTool(SimDiagramControl control)
            : base(control)
        {
        }
        public PropertyTool(SimDiagramControl control, string stereotype)
            : base(control)
        {
            this.stereotype = stereotype;
        }
        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity item = new SysMLProperty(Control.Project, Control.Project.GetDefaultName(typeof(SysMLProperty), stereotype)).GetConcreteItem();
            // A null or empty stereotype leaves the item unstereotyped.
            if (!string.IsNullOrEmpty(stereotype))
            {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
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
