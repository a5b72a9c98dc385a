using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Timing;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Adds a new timing lifeline to a timing frame, drawn below the frame's other lifelines;
    /// undo takes it off the diagram and out of the frame.
    /// </summary>
    public abstract class AddTimingLifelineCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand
    {
        private readonly ConcreteUmlTimingFrame frame;
        private readonly TimingLifelineType lifelineType;
        private UmlTimingLifeline lifeline;
        private IConcreteDiagramElement concreteLifeline;

        public ConcreteUmlTimingFrame Frame => frame;

        protected AddTimingLifelineCommand(ConcreteUmlTimingFrame frame, Diagram diagram, TimingLifelineType lifelineType)
            : base(diagram, null)
        {
            this.frame = frame;
            this.lifelineType = lifelineType;
        }

        protected override IConcreteDiagramElement SpecificExecute()
        {
            UmlTimingFrame frameModel = frame.ModelElement;
            lifeline = new UmlTimingLifeline(frameModel, Diagram.Project, "");
            lifeline.Name = Diagram.Project.GetDefaultName(lifeline);

            // The new lifeline takes the frame's inner width and goes under the lowest nested item.
            float top = frame.NestedElements.Count == 0 ? frame.Bounds.Top + 30 : frame.NestedElements.Max(x => x.Bounds.Bottom) + 10;
            concreteLifeline = lifeline.GetConcreteItem(lifelineType, new RectangleF(frame.Bounds.Left + 10, top, frame.Bounds.Width - 20, 80));
            if (concreteLifeline.Bounds.Bottom + 10 > frame.Bounds.Bottom)
                frame.Bounds = new RectangleF(frame.Bounds.Location, new SizeF(frame.Bounds.Width, concreteLifeline.Bounds.Bottom + 10 - frame.Bounds.Top));

            frameModel.Lifelines.Add(lifeline);
            frame.AddNestedElement(concreteLifeline);
            AddCreatedElement(concreteLifeline);
            return concreteLifeline;
        }

        public override void Undo()
        {
            base.Undo();
            frame.ModelElement.Lifelines.Remove(lifeline);
        }

        public override void Redo()
        {
            frame.ModelElement.Lifelines.Add(lifeline);
            base.Redo();
            frame.AddNestedElement(concreteLifeline);
        }
    }

    /// <summary>
    /// Adds a timing lifeline shown as a state timeline.
    /// </summary>
    public class AddStateLifelineCommand : AddTimingLifelineCommand
    {
        public AddStateLifelineCommand(ConcreteUmlTimingFrame frame, Diagram diagram)
            : base(frame, diagram, TimingLifelineType.State)
        {
        }
    }

    /// <summary>
    /// Adds a timing lifeline shown as a value timeline.
    /// </summary>
    public class AddValueLifelineCommand : AddTimingLifelineCommand
    {
        public AddValueLifelineCommand(ConcreteUmlTimingFrame frame, Diagram diagram)
            : base(frame, diagram, TimingLifelineType.Value)
        {
        }
    }
}
