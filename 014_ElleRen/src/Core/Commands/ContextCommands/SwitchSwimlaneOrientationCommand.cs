/*
 * Flips a swimlane's orientation flag and swaps its width and height in place. Switch is its own
 * inverse, so Execute, Undo and Redo all call it.
 */
using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Turns a swimlane from vertical to horizontal or back: its width and height swap around its
    /// top-left corner. Undo turns it back.
    /// </summary>
    public class SwitchSwimlaneOrientationCommand : Command, IDiagramItemLifeCycleCommand, IBoundsCommand
    {
        public Diagram Diagram { get; set; }

        public IContextCommandDiagramControl DiagramControl { get; private set; }

        /// <summary>
        /// Casts the parameter handed to the base constructor, which is the swimlane.
        /// </summary>
        public ConcreteUmlSwimlane Swimlane => (ConcreteUmlSwimlane)Parameter;

        public SwitchSwimlaneOrientationCommand(ConcreteUmlSwimlane swimlane, Diagram diagram, IContextCommandDiagramControl diagramControl)
            : base(swimlane)
        {
            Diagram = diagram;
            DiagramControl = diagramControl;
        }

        public override Command Execute()
        {
            Switch();
            return this;
        }

        public override void Undo()
        {
            Switch();
        }

        public override void Redo()
        {
            Switch();
        }

        private void Switch()
        {
            RectangleF bounds = Swimlane.Bounds;
            Swimlane.IsVertical = !Swimlane.IsVertical;
            // X and Y stay, so the top-left corner is fixed: (10, 20, 100, 400) becomes (10, 20,
            // 400, 100) and back. Undo swaps whatever bounds the swimlane has at that moment, so
            // it returns to the start only if they were not changed in between.
            Swimlane.Bounds = new RectangleF(bounds.X, bounds.Y, bounds.Height, bounds.Width);
        }
    }
}
