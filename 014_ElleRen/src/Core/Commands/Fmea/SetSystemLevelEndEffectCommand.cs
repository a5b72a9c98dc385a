using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fmea;

namespace ElleRen.Core.Commands.Fmea
{
    /// <summary>
    /// Sets the system level end effect of an FMEA failure mode; undo puts back the value read when the
    /// command ran.
    /// </summary>
    public class SetSystemLevelEndEffectCommand : SetPropertyCommand<FailureMode, string>
    {
        public SetSystemLevelEndEffectCommand(FailureMode item, string systemLevelEndEffect)
            : base(item, systemLevelEndEffect)
        {
        }

        protected override string Value
        {
            get { return Item.SystemLevelEndEffect; }
            set { Item.SystemLevelEndEffect = value; }
        }
    }
}
