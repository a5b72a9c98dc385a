using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fmea;

namespace ElleRen.Core.Commands.Fmea
{
    /// <summary>
    /// Sets the mitigation of an FMEA failure mode; undo puts back the value read when the command ran.
    /// </summary>
    public class SetMitigationCommand : SetPropertyCommand<FailureMode, string>
    {
        public SetMitigationCommand(FailureMode item, string mitigation)
            : base(item, mitigation)
        {
        }

        protected override string Value
        {
            get { return Item.Mitigation; }
            set { Item.Mitigation = value; }
        }
    }
}
