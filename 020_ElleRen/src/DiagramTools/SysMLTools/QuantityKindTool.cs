/*
 * Palette tool that creates SysML quantity kinds. CreateNewEntity takes a project-supplied default
 * name for the type and stereotype, turns the new element into its concrete diagram item, and adds
 * the stereotype only when one is given, while the getters tell callers which model and concrete
 * types the tool makes.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML;
namespace ElleRen.DiagramTools.SysMLTools
{
    public class QuantityKindTool : DiagramTools.BaseTools.EntityTool
    {
        public QuantityKindTool(SimDiagramControl control)
            : base(control)
        {
        }
        public QuantityKindTool(SimDiagramControl control, string stereotype)
            : base(control)
        {
            this.stereotype = stereotype;
        }
        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity item = new SysMLQuantityKind(Control.Project, Control.Project.GetDefaultName(typeof(SysMLQuantityKind), stereotype)).GetConcreteItem();
            // With a null or empty stereotype no stereotype is added.
            if (!string.IsNullOrEmpty(stereotype))
            {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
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
