using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Crc;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the description of a CRC card; undo puts back the value read when the command ran.
    /// </summary>
    public class SetCrcDescriptionCommand : SetPropertyCommand<CrcCard, string>
    {
        public SetCrcDescriptionCommand(CrcCard item, string description)
            : base(item, description)
        {
        }

        protected override string Value
        {
            get { return Item.Description; }
            set { Item.Description = value; }
        }
    }
}
