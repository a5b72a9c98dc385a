/*
 * Base for switch commands that act on a diagram, giving subclasses typed access to the diagram
 * and its PartSettings; Redo reruns Execute.
 */
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
	public abstract class DiagramSwitchCommand : SwitchCommand
	{
        public Diagram Diagram
        {
            get { return (Diagram)Parameter; }
        }

        public PartSettings PartSettings
        {
            get { return Diagram.PartSettings; }
        }
 
		public DiagramSwitchCommand(Diagram diagram, bool turnOn)
			: base(diagram, turnOn)
		{
		}


		public override void Redo()
		{
			Execute();
		}
    }
}
