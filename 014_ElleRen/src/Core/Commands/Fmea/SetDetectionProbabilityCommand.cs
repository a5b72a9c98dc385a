using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fmea;

namespace ElleRen.Core.Commands.Fmea
{
    /// <summary>
    /// Sets the detection probability of an FMEA failure mode; undo puts back the value read when the
    /// command ran.
    /// </summary>
    public class SetDetectionProbabilityCommand : SetPropertyCommand<FailureMode, DetectionProbability>
    {
        public SetDetectionProbabilityCommand(FailureMode item, DetectionProbability detectionProbability)
            : base(item, detectionProbability)
        {
        }

        protected override DetectionProbability Value
        {
            get { return Item.DetectionProbability; }
            set { Item.DetectionProbability = value; }
        }
    }
}
