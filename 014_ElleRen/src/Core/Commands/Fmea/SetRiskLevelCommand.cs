using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fmea;

namespace ElleRen.Core.Commands.Fmea
{
    /// <summary>
    /// Sets the risk level of an FMEA failure mode; undo puts back the value read when the command ran.
    /// </summary>
    public class SetRiskLevelCommand : SetPropertyCommand<FailureMode, RiskLevel>
    {
        public SetRiskLevelCommand(FailureMode item, RiskLevel riskLevel)
            : base(item, riskLevel)
        {
        }

        protected override RiskLevel Value
        {
            get { return Item.RiskLevel; }
            set { Item.RiskLevel = value; }
        }
    }
}
