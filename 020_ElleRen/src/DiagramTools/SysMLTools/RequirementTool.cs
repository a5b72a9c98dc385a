/*
 * Palette tool that creates SysML requirements. CreateNewEntity builds a requirement named by the
 * project's default-name lookup for the type and stereotype, returns its concrete diagram item
 * with the stereotype added when set, and the two getters expose the model and concrete
 * requirement types.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML;
namespace ElleRen.DiagramTools.SysMLTools
{
    public class RequirementTool : DiagramTools.BaseTools.EntityTool
    {
        public RequirementTool(SimDiagramControl control)
            : base(control)
        {
        }
        public RequirementTool(SimDiagramControl control, string stereotype)
            : base(control)
        {
            this.stereotype = stereotype;
        }
        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity item = new SysMLRequirement(Control.Project, Control.Project.GetDefaultName(typeof(SysMLRequirement), stereotype)).GetConcreteItem();
            // Skipped for a null or empty stereotype, so the item gets none.
            if (!string.IsNullOrEmpty(stereotype))
            {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLRequirement);
        }
        public override Type GetElementType()
        {
            return typeof(SysMLRequirement);
        }
    }
}
