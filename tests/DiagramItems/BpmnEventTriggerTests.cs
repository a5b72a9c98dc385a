/*
 * Covers BPMN event triggers in two ways. The first test builds a project through its commands,
 * saves it to a temp file with SimXmlWriter, loads it with SimXmlReader, and compares the event
 * definitions that were read back. The second calls EventDefinition.IsAvailableForEventType with a
 * timing type and four flags for each trigger kind.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;
using ElleRen.Core.Diagrams.Bpmn;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using Xunit;

namespace Tests.DiagramItems
{
    public class BpmnEventTriggerTests
    {
        /// <summary>
        /// An event's triggers are written with the project and read back in their order, with the
        /// signal they name found again in the read project and the timer's settings kept.
        /// </summary>
        [Fact]
        public void EventTriggersAreSavedWithTheProjectAndReadBackWithTheItemsTheyName()
        {
            // The project needs a folder and a diagram to place the event on, and the signal is
            // added as a model element before the event refers to it.
            var project = new Project("Orders");
            var folder = new Folder(project) { Name = "Process" };
            project.AddFolder(folder);
            var diagram = new BpmnCollaborationDiagram(folder) { Name = "Main" };
            project.Execute(new AddNewDiagramCommand(folder, diagram, false));
            var signal = new BpmnSignal(project, "Paid");
            project.Execute(new AddModelElementsCommand(project, new List<IModelElement> { signal }));
            var start = new BpmnEvent(project, "Start");
            // The definitions are set in the order signal, then timer, and Assert.Collection below
            // checks that order.
            start.SetDefinitions(new EventDefinition[] { new SignalEventDefinition(start) { Signal = signal }, new TimerEventDefinition(start) { TimeCycle = "R3/PT1H" } });
            // The event enters the project through a diagram shape, created by CreateCommand with
            // project-wide visibility.
            project.Execute(new CreateCommand(new ConcreteBpmnEvent(start) { Bounds = new RectangleF(10, 10, 30, 30) }, diagram, ElementProjectVisibility.Project));

            string path = Path.Combine(Path.GetTempPath(), "bpmn-" + System.Guid.NewGuid() + ".simp");
            new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(path);
            // The reader takes a GarreTixPath that marks the file as local to this computer.
            Project read = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load();
            File.Delete(path);

            // Single requires exactly one event and one signal after loading, so saving must not
            // duplicate them.
            var readEvent = read.GetAllModelElementsInProject().OfType<BpmnEvent>().Single();
            var readSignal = read.GetAllModelElementsInProject().OfType<BpmnSignal>().Single();
            // Assert.Same checks that the read definition points at the signal object of the read
            // project, so the reference is resolved when the file is loaded and is not a separate
            // copy.
            Assert.Collection(readEvent.Definitions,
                x => Assert.Same(readSignal, Assert.IsType<SignalEventDefinition>(x).Signal),
                x => Assert.Equal("R3/PT1H", Assert.IsType<TimerEventDefinition>(x).TimeCycle));
        }

        /// <summary>
        /// The trigger menu offers each kind of event only what BPMN allows it: errors start event
        /// sub-processes but not processes, cancel needs an interrupting boundary event, throwing
        /// events take no timer, end events terminate, and an event of no timing takes nothing.
        /// </summary>
        [Fact]
        public void EachKindOfEventOffersOnlyTheTriggersThatBpmnAllowsIt()
        {
            // The flags are positional. This assert and the next differ only in the third flag,
            // and the next two differ only in the first flag.
            Assert.False(EventDefinition.IsAvailableForEventType<ErrorEventDefinition>(EventTimingType.Start, true, false, false, false));
            Assert.True(EventDefinition.IsAvailableForEventType<ErrorEventDefinition>(EventTimingType.Start, true, false, true, false));
            Assert.False(EventDefinition.IsAvailableForEventType<ErrorEventDefinition>(EventTimingType.Start, false, false, true, false));
            // Cancel is offered with the first two flags set, and withdrawn when only the first
            // flag is cleared.
            Assert.True(EventDefinition.IsAvailableForEventType<CancelEventDefinition>(EventTimingType.Intermediate, true, true, false, false));
            Assert.False(EventDefinition.IsAvailableForEventType<CancelEventDefinition>(EventTimingType.Intermediate, false, true, false, false));
            // A timer is offered on an intermediate event unless the fourth flag is set.
            Assert.True(EventDefinition.IsAvailableForEventType<TimerEventDefinition>(EventTimingType.Intermediate, false, false, false, false));
            Assert.False(EventDefinition.IsAvailableForEventType<TimerEventDefinition>(EventTimingType.Intermediate, false, false, false, true));
            Assert.True(EventDefinition.IsAvailableForEventType<TerminateEventDefinition>(EventTimingType.End, false, false, false, false));
            Assert.False(EventDefinition.IsAvailableForEventType<TimerEventDefinition>(EventTimingType.End, false, false, false, false));
            // The instance overload with a null timing type offers nothing, whatever the flags
            // are.
            Assert.False(EventDefinition.IsAvailableForEventType(new MessageEventDefinition(null), null, false, false, false, false));
        }
    }
}
