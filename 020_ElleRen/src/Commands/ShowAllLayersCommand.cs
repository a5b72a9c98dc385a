/*
 * A command that carries only a diagram, held as its parameter and read back through Diagram.
 */
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    internal class ShowAllLayersCommand : Command
    {
        public Diagram Diagram
        {
            get { return (Diagram)this.Parameter; }
        }

        public ShowAllLayersCommand(Diagram diagram) : base(diagram) { }
    }
}
