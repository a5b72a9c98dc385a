using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the description of a use case; undo puts back the description read when the command ran.
    /// </summary>
    public class SetUseCaseDescriptionCommand : SetPropertyCommand<UmlUseCase, FormattedText>
    {
        public SetUseCaseDescriptionCommand(UmlUseCase item, FormattedText formattedDescription)
            : base(item, formattedDescription)
        {
        }

        protected override FormattedText Value
        {
            get { return Item.FormattedDescription; }
            set { Item.FormattedDescription = value; }
        }
    }
}
