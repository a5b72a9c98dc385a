/*
 * Palette tool that creates SysML viewpoints. CreateNewEntity names the new element through the
 * project for the type and stereotype, returns its concrete item with the stereotype attached when
 * set, and the getters report the model and concrete types.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML;
namespace ElleRen.DiagramTools.SysMLTools
{
    public class ViewpointTool : DiagramTools.BaseTools.EntityTool
    {
        public ViewpointTool(SimDiagramControl control)
            : base(control)
        {
            // Defaults the stereotype to "viewpoint", so both the default-name lookup and the
            // attached stereotype use it unless the two-argument constructor supplies another
            // value.
            stereotype = "viewpoint";
        }
        public ViewpointTool(SimDiagramControl control, string stereotype)
            : base(control)
        {
            this.stereotype = stereotype;
        }
        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity item = new SysMLViewpoint(Control.Project, Control.Project.GetDefaultName(typeof(SysMLViewpoint), stereotype)).GetConcreteItem();
            if (!string.IsNullOrEmpty(stereotype))
            {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLViewpoint);
        }
        public override Type GetElementType()
        {
            return typeof(SysMLViewpoint);
        }
    }
}
