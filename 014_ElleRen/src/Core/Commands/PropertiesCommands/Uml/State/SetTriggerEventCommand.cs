using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.State
{
    /// <summary>
    /// Sets the event of an uml trigger; undo puts back the value read when the command ran.
    /// </summary>
    public class SetTriggerEventCommand : SetPropertyCommand<UmlTrigger, IUmlEvent>
    {
        public SetTriggerEventCommand(UmlTrigger item, IUmlEvent newEvent)
            : base(item, newEvent)
        {
        }

        protected override IUmlEvent Value
        {
            get { return Item.Event; }
            set { Item.Event = value; }
        }
    }
}
