using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fmea;

namespace ElleRen.Core.Commands.Fmea
{
    /// <summary>
    /// Sets the severity of an FMEA failure mode; undo puts back the value read when the command ran.
    /// </summary>
    public class SetSeverityCommand : SetPropertyCommand<FailureMode, Severity>
    {
        public SetSeverityCommand(FailureMode item, Severity severity)
            : base(item, severity)
        {
        }

        protected override Severity Value
        {
            get { return Item.Severity; }
            set { Item.Severity = value; }
        }
    }
}
