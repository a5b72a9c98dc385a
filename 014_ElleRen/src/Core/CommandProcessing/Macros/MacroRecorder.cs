namespace ElleRen.Core.CommandProcessing.Macros
{
    /// <summary>
    /// Records the command definitions that a processor runs, with their arguments, between Start
    /// and Stop; the processor hands it each recordable step.
    /// </summary>
    public class MacroRecorder
    {
        private readonly ApplicationCommandProcessor processor;

        public MacroRecorder(ApplicationCommandProcessor processor)
        {
            this.processor = processor;
        }

        public MacroProgram Macro { get; } = new MacroProgram();

        public bool IsRecording { get; private set; }

        public void Start()
        {
            IsRecording = true;
        }

        public void Stop()
        {
            IsRecording = false;
        }

        public void Record(CommandDefinition definition, CommandArgument[] arguments)
        {
            if (IsRecording)
                Macro.Actions.Add(new MacroAction(definition, arguments));
        }

        /// <summary>Runs the recorded steps again; nothing is recorded while they run.</summary>
        public void Replay(ApplicationCommandProcessor target)
        {
            bool recording = IsRecording;
            IsRecording = false;
            try
            {
                Macro.Run(target ?? processor);
            }
            finally
            {
                IsRecording = recording;
            }
        }
    }
}
