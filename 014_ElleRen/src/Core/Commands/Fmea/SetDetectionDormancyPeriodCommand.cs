using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fmea;

namespace ElleRen.Core.Commands.Fmea
{
    /// <summary>
    /// Sets the detection dormancy period of an FMEA failure mode; undo puts back the value read when
    /// the command ran.
    /// </summary>
    public class SetDetectionDormancyPeriodCommand : SetPropertyCommand<FailureMode, string>
    {
        public SetDetectionDormancyPeriodCommand(FailureMode item, string detectionDormancyPeriod)
            : base(item, detectionDormancyPeriod)
        {
        }

        protected override string Value
        {
            get { return Item.DetectionDormancyPeriod; }
            set { Item.DetectionDormancyPeriod = value; }
        }
    }
}
