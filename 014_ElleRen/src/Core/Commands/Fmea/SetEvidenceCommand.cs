using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fmea;

namespace ElleRen.Core.Commands.Fmea
{
    /// <summary>
    /// Sets the evidence of an FMEA failure mode; undo puts back the value read when the command ran.
    /// </summary>
    public class SetEvidenceCommand : SetPropertyCommand<FailureMode, string>
    {
        public SetEvidenceCommand(FailureMode item, string evidence)
            : base(item, evidence)
        {
        }

        protected override string Value
        {
            get { return Item.Evidence; }
            set { Item.Evidence = value; }
        }
    }
}
