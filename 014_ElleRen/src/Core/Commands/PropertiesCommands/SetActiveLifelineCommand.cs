using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Marks a lifeline as active, or not; undo puts back the value read when the command ran.
    /// </summary>
    public class SetActiveLifelineCommand : SetPropertyCommand<UmlLifeline, bool>
    {
        public SetActiveLifelineCommand(UmlLifeline item, bool active)
            : base(item, active)
        {
        }

        protected override bool Value
        {
            get { return Item.IsActive; }
            set { Item.IsActive = value; }
        }
    }
}
