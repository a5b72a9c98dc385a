using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets how often the use case runs of a use case.
    /// </summary>
    public class SetUseCaseFrequencyOfUseCommand : SetPropertyCommand<UmlUseCase, string>
    {
        public SetUseCaseFrequencyOfUseCommand(UmlUseCase useCase, string frequency)
            : base(useCase, frequency)
        {
        }

        protected override string Value
        {
            get { return Item.FrequencyOfUse; }
            set { Item.FrequencyOfUse = value; }
        }
    }
}
