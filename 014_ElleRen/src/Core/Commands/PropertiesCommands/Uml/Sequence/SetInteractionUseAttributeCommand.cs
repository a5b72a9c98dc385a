using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Sequence
{
    /// <summary>
    /// Sets the lifeline attribute that receives the return value of an interaction use; undo puts back
    /// the values read when the command ran.
    /// </summary>
    public class SetInteractionUseAttributeCommand : SetPropertyCommand<UmlInteractionUse, (IUmlLifeline, IAttributeField)>
    {
        public SetInteractionUseAttributeCommand(UmlInteractionUse item, IUmlLifeline attributeLifeline, IAttributeField attribute)
            : base(item, (attributeLifeline, attribute))
        {
        }

        protected override (IUmlLifeline, IAttributeField) Value
        {
            get { return (Item.AttributeLifeline, Item.Attribute); }
            set
            {
                Item.AttributeLifeline = value.Item1;
                Item.Attribute = value.Item2;
            }
        }
    }
}
