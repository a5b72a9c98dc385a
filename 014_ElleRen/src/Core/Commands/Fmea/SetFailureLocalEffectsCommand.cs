using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fmea;

namespace ElleRen.Core.Commands.Fmea
{
    /// <summary>
    /// Sets the local effects of an FMEA failure mode; undo puts back the value read when the command
    /// ran.
    /// </summary>
    public class SetFailureLocalEffectsCommand : SetPropertyCommand<FailureMode, string>
    {
        public SetFailureLocalEffectsCommand(FailureMode item, string failureLocalEffects)
            : base(item, failureLocalEffects)
        {
        }

        protected override string Value
        {
            get { return Item.FailureLocalEffects; }
            set { Item.FailureLocalEffects = value; }
        }
    }
}
