using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Crc;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the super class of a CRC card; undo puts back the value read when the command ran.
    /// </summary>
    public class SetCrcSuperClassCommand : SetPropertyCommand<CrcCard, CrcCollaborator>
    {
        public SetCrcSuperClassCommand(CrcCard item, CrcCollaborator superClass)
            : base(item, superClass)
        {
        }

        protected override CrcCollaborator Value
        {
            get { return Item.SuperClass; }
            set { Item.SuperClass = value; }
        }
    }
}
