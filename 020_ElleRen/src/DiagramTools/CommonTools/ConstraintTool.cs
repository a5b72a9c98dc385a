/*
 * Tool that creates UML constraint entities. CreateNewEntity builds a UmlConstraint with three
 * empty strings, takes its concrete entity and adds the tool's stereotype if one is set. Unlike
 * the BPMN entity tools, it does not call SetDefaultSize. The type getters report
 * ConcreteUmlConstraint and UmlConstraint.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Gui;
using ElleRen.Core.DiagramItems;
using System.Windows.Forms;
using ElleRen.Core.Visualisation.ContextMenu;
using ElleRen.Core.Visualisation.ContextMenu.Items;
using ElleRen.Core.DiagramItems.Special;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Er;
using ElleRen.Core.Utils;
using ElleRen.Visualisation;
using ElleRen.Core.Commands;

namespace ElleRen.DiagramTools.CommonTools
{
    public class ConstraintTool : EntityTool
    {
        public ConstraintTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity item = new UmlConstraint(Control.Project, "",
                "","").GetConcreteItem() as ConcreteEntity;
          
            // Only a non-empty stereotype is added to the new item.
            if (!String.IsNullOrEmpty(stereotype))
            {
                item.Stereotypes.Add(Stereotype);
            }
            return item;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlConstraint);
        }

        public override Type GetElementType()
        {
            return typeof(UmlConstraint);
        }
    }
}
