/*
 * Holds the raw argument array so injected services can read it.
 */
namespace EvnoRio
{
    public class CommandLineArgs
    {
        public string[] Args { get; set; }

        public CommandLineArgs(string[] args)
        {
            Args = args;
        }
    }
}
