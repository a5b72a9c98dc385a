using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fmea;

namespace ElleRen.Core.Commands.Fmea
{
    /// <summary>
    /// Sets the potential cause of an FMEA failure mode; undo puts back the value read when the command
    /// ran.
    /// </summary>
    public class SetPotentialCauseCommand : SetPropertyCommand<FailureMode, string>
    {
        public SetPotentialCauseCommand(FailureMode item, string potentialCause)
            : base(item, potentialCause)
        {
        }

        protected override string Value
        {
            get { return Item.PotentialCause; }
            set { Item.PotentialCause = value; }
        }
    }
}
