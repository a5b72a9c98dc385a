using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets what the use case guarantees when it succeeds of a use case.
    /// </summary>
    public class SetUseCaseSuccessGuaranteesCommand : SetPropertyCommand<UmlUseCase, string>
    {
        public SetUseCaseSuccessGuaranteesCommand(UmlUseCase useCase, string guarantees)
            : base(useCase, guarantees)
        {
        }

        protected override string Value
        {
            get { return Item.SuccessGuarantees; }
            set { Item.SuccessGuarantees = value; }
        }
    }
}
