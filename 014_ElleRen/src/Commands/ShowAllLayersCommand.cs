/*
 * Command that only holds a diagram as its parameter and exposes it typed through Diagram.
 */
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    public class ShowAllLayersCommand : Command
    {
        public Diagram Diagram { get { return (Diagram)Parameter; } }

        public ShowAllLayersCommand(Diagram diagram)
            : base(diagram)
        {

        }
    }
}
