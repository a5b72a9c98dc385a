using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the name of the design scope of a use case; undo puts back the name read when the command
    /// ran.
    /// </summary>
    public class SetUseCaseDesignScopeNameCommand : SetPropertyCommand<UmlUseCase, string>
    {
        public SetUseCaseDesignScopeNameCommand(UmlUseCase item, string designScopeName)
            : base(item, designScopeName)
        {
        }

        protected override string Value
        {
            get { return Item.DesignScopeName; }
            set { Item.DesignScopeName = value; }
        }
    }
}
