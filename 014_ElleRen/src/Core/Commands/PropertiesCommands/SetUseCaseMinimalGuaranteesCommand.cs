using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets what the use case guarantees even when it fails of a use case.
    /// </summary>
    public class SetUseCaseMinimalGuaranteesCommand : SetPropertyCommand<UmlUseCase, string>
    {
        public SetUseCaseMinimalGuaranteesCommand(UmlUseCase useCase, string guarantees)
            : base(useCase, guarantees)
        {
        }

        protected override string Value
        {
            get { return Item.MinimalGuarantees; }
            set { Item.MinimalGuarantees = value; }
        }
    }
}
