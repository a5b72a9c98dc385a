/*
 * A diagram tool that creates UML part entities. Its factory builds a UmlPart model element named
 * with the project's default name for that type, takes the concrete diagram item from it and gives
 * that item its default size; the two type methods report the model and concrete types.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.UndoCommands;
using ElleRen.Core.Commands;
using System.Windows.Forms;

namespace ElleRen.DiagramTools.UmlTools
{
    public class PartTool : BaseTools.EntityTool
	{
		public PartTool(SimDiagramControl control)
			: base(control)
		{
		}

        public override ConcreteEntity CreateNewEntity()
        {
            // The cast to ConcreteEntity relies on UmlPart producing an entity-shaped concrete
            // item.
            var item = (ConcreteEntity)new UmlPart(Control.Project, Control.Project.GetDefaultName(typeof(UmlPart))).
                GetConcreteItem();
            item.SetDefaultSize();

            return item;
        }

        public override Type GetElementType()
        {
            return typeof(UmlPart);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlPart);
        }
	}
}
