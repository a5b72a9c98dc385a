using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fmea;

namespace ElleRen.Core.Commands.Fmea
{
    /// <summary>
    /// Sets the next higher level effect of an FMEA failure mode; undo puts back the value read when
    /// the command ran.
    /// </summary>
    public class SetNextHigherLevelEffectCommand : SetPropertyCommand<FailureMode, string>
    {
        public SetNextHigherLevelEffectCommand(FailureMode item, string nextHigherLevelEffect)
            : base(item, nextHigherLevelEffect)
        {
        }

        protected override string Value
        {
            get { return Item.NextHigherLevelEffect; }
            set { Item.NextHigherLevelEffect = value; }
        }
    }
}
