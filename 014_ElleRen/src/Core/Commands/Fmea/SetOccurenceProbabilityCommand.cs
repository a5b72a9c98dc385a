using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fmea;

namespace ElleRen.Core.Commands.Fmea
{
    /// <summary>
    /// Sets the occurence probability of an FMEA failure mode; undo puts back the value read when the
    /// command ran.
    /// </summary>
    public class SetOccurenceProbabilityCommand : SetPropertyCommand<FailureMode, OccurenceProbability>
    {
        public SetOccurenceProbabilityCommand(FailureMode item, OccurenceProbability occurenceProbability)
            : base(item, occurenceProbability)
        {
        }

        protected override OccurenceProbability Value
        {
            get { return Item.OccurenceProbability; }
            set { Item.OccurenceProbability = value; }
        }
    }
}
