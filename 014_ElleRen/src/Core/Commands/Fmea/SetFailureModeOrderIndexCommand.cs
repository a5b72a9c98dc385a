using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fmea;

namespace ElleRen.Core.Commands.Fmea
{
    /// <summary>
    /// Sets the place of an FMEA failure mode in its analysis table; undo puts back the place read when
    /// the command ran.
    /// </summary>
    public class SetFailureModeOrderIndexCommand : SetPropertyCommand<FailureMode, int>
    {
        public SetFailureModeOrderIndexCommand(FailureMode item, int orderIndex)
            : base(item, orderIndex)
        {
        }

        protected override int Value
        {
            get { return Item.OrderIndex; }
            set { Item.OrderIndex = value; }
        }
    }
}
