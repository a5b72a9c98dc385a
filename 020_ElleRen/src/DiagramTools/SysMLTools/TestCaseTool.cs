/*
 * Palette tool that creates SysML test cases. CreateNewEntity has the project pick a default name
 * for the type and stereotype, converts the new test case to its concrete diagram item, and
 * attaches the stereotype when one is set, while the getters give the model and concrete types.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML;
namespace ElleRen.DiagramTools.SysMLTools
{
    public class TestCaseTool : DiagramTools.BaseTools.EntityTool
    {
        public TestCaseTool(SimDiagramControl control)
            : base(control)
        {
        }
        public TestCaseTool(SimDiagramControl control, string stereotype)
            : base(control)
        {
            this.stereotype = stereotype;
        }
        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity item = new SysMLTestCase(Control.Project, Control.Project.GetDefaultName(typeof(SysMLTestCase), stereotype)).GetConcreteItem();
            // A null or empty stereotype adds nothing to the item.
            if (!string.IsNullOrEmpty(stereotype))
            {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLTestCase);
        }
        public override Type GetElementType()
        {
            return typeof(SysMLTestCase);
        }
    }
}
