/*
 * Palette tool that creates SysML units. CreateNewEntity names a new unit through the project's
 * default-name lookup for the type and stereotype, returns its concrete diagram item with the
 * stereotype attached if one is set, and the getters give the model and concrete types.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML;
namespace ElleRen.DiagramTools.SysMLTools
{
    public class UnitTool : DiagramTools.BaseTools.EntityTool
    {
        public UnitTool(SimDiagramControl control)
            : base(control)
        {
        }
        public UnitTool(SimDiagramControl control, string stereotype)
            : base(control)
        {
            this.stereotype = stereotype;
        }
        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity item = new SysMLUnit(Control.Project, Control.Project.GetDefaultName(typeof(SysMLUnit), stereotype)).GetConcreteItem();
            // Nothing is added for a null or empty stereotype.
            if (!string.IsNullOrEmpty(stereotype))
            {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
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
