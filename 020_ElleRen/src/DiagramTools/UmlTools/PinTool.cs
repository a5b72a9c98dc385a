/*
 * A diagram tool that creates UML pins, optionally with a stereotype. The stereotype is given at
 * construction and is passed to the project's default-name request, so the name can depend on it.
 * The factory then adds a stereotype to the concrete item only when that stereotype is non-empty,
 * and sizes the item.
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
    public class PinTool : BaseTools.EntityTool
	{
		public PinTool(SimDiagramControl control)
			: base(control)
		{
        }

        /// <summary>
        /// This overload lets one tool class serve several stereotyped pin variants; the plain
        /// constructor leaves the stereotype unset.
        /// </summary>
        public PinTool(SimDiagramControl control, string stereotype):
            base(control)
        {
            this.stereotype = stereotype;
        }

        public override ConcreteEntity CreateNewEntity()
        {
            var item = (ConcreteEntity)new UmlPin(Control.Project, Control.Project.GetDefaultName(typeof(UmlPin), stereotype)).
                GetConcreteItem();

            // A null or empty stereotype adds nothing, so a plain pin carries no stereotype entry.
            if(!string.IsNullOrEmpty(stereotype))
            {
                item.Stereotypes.Add(this.Stereotype);
            }            
            item.SetDefaultSize();
            return item;
        }

        public override Type GetElementType()
        {
            return typeof(UmlPin);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlPin);
        }
	}
}
