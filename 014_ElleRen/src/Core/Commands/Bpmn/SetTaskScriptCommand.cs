using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the script of a script task and its format; undo puts back both values read when the
    /// command ran.
    /// </summary>
    public class SetTaskScriptCommand : SetPropertyCommand<BpmnTask, (string, string)>
    {
        public SetTaskScriptCommand(BpmnTask item, string scriptFormat, string script)
            : base(item, (scriptFormat, script))
        {
        }

        protected override (string, string) Value
        {
            get { return (Item.ScriptFormat, Item.Script); }
            set
            {
                Item.ScriptFormat = value.Item1;
                Item.Script = value.Item2;
            }
        }
    }
}
