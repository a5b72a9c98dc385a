using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Sequence
{
    /// <summary>
    /// Sets the interaction that an interaction use refers to and the name it shows; undo puts back
    /// both values read when the command ran.
    /// </summary>
    public class SetInteractionUseReferenceCommand : SetPropertyCommand<UmlInteractionUse, (IUmlInteraction, string)>
    {
        public SetInteractionUseReferenceCommand(UmlInteractionUse item, IUmlInteraction referencedInteraction, string referencedInteractionName)
            : base(item, (referencedInteraction, referencedInteractionName))
        {
        }

        protected override (IUmlInteraction, string) Value
        {
            get { return (Item.ReferencedInteraction, Item.ReferencedInteractionName); }
            set
            {
                Item.ReferencedInteraction = value.Item1;
                Item.ReferencedInteractionName = value.Item2;
            }
        }
    }
}
