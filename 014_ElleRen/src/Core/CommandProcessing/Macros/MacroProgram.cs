using System.Collections.Generic;

namespace ElleRen.Core.CommandProcessing.Macros
{
    /// <summary>
    /// A named list of recorded steps, run again step by step through a processor.
    /// </summary>
    public partial class MacroProgram
    {
        public string Name { get; set; }

        public List<MacroAction> Actions { get; } = new List<MacroAction>();

        public void Run(ApplicationCommandProcessor processor)
        {
            foreach (MacroAction action in Actions)
                processor.Execute(action.Command, action.Arguments.ToArray());
        }
    }
}
