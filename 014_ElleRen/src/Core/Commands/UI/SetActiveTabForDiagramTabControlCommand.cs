using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Commands.UI
{
    /// <summary>
    /// Shows another tab of a tab control on its diagram (the diagram element's active tab, not
    /// the model's).
    /// </summary>
    public class SetActiveTabForDiagramTabControlCommand : SetPropertyCommand<ConcreteTabControl, UITab>
    {
        public SetActiveTabForDiagramTabControlCommand(ConcreteTabControl tabControl, UITab activeTab)
            : base(tabControl, activeTab)
        {
        }

        protected override UITab Value
        {
            get { return Item.ActiveTab; }
            set { Item.ActiveTab = value; }
        }
    }
}
