using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Commands.LocalizationCommands
{
    /// <summary>
    /// Sets the element whose rows an expansion table shows; undo puts back the element read when the
    /// command ran.
    /// </summary>
    public class SetExpandedElementToExpansionTableCommand : SetPropertyCommand<ExpansionTable, IExpandableElement>
    {
        public SetExpandedElementToExpansionTableCommand(ExpansionTable item, IExpandableElement expandedElement)
            : base(item, expandedElement)
        {
        }

        protected override IExpandableElement Value
        {
            get { return Item.ExpandedElement; }
            set { Item.ExpandedElement = value; }
        }
    }
}
