using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>The flows of events of a use case that the flow commands edit.</summary>
    public enum UseCaseFlow
    {
        Main,
        Alternative,
        TechAndDataVariations,
    }

    /// <summary>
    /// A change of one flow of events of a use case (its steps, their nesting and their IDs): the
    /// steps, each step's sub-steps and IDs are read before and after the change, so undo and redo
    /// put back the same steps in the same places.
    /// </summary>
    public abstract class UseCaseFlowCommand : ChangeTrackedCommand
    {
        private readonly UmlUseCase useCase;
        private readonly UseCaseFlow flow;
        private FlowState before;
        private FlowState after;

        public UmlUseCase UseCase
        {
            get { return useCase; }
        }

        protected UseCaseFlowCommand(UmlUseCase useCase, UseCaseFlow flow)
            : base(useCase)
        {
            this.useCase = useCase;
            this.flow = flow;
        }

        /// <summary>Makes the change on the flow.</summary>
        protected abstract void Change();

        /// <summary>The top-level steps of the flow.</summary>
        protected IReadOnlyList<UmlUseCaseFlowEvent> Events
        {
            get
            {
                switch (flow)
                {
                    case UseCaseFlow.Alternative: return useCase.AlternativeFlowEvents;
                    case UseCaseFlow.TechAndDataVariations: return useCase.TechAndDataVariations;
                    default: return useCase.FlowEvents;
                }
            }
        }

        /// <summary>Makes the given steps the top-level steps of the flow, in their order.</summary>
        protected void SetEvents(IEnumerable<UmlUseCaseFlowEvent> events)
        {
            List<UmlUseCaseFlowEvent> list = events.ToList();
            if (flow == UseCaseFlow.Main)
            {
                useCase.SetFlowEvents(list);
                return;
            }
            foreach (UmlUseCaseFlowEvent flowEvent in Events.ToList())
            {
                if (flow == UseCaseFlow.Alternative)
                    useCase.RemoveAlternativeFlowEvent(flowEvent);
                else
                    useCase.RemoveVariationFlowEvent(flowEvent);
            }
            foreach (UmlUseCaseFlowEvent flowEvent in list)
            {
                flowEvent.Owner = useCase;
                if (flow == UseCaseFlow.Alternative)
                    useCase.AddAlternativeFlowEvent(flowEvent);
                else
                    useCase.AddVariationFlowEvent(flowEvent);
            }
        }

        /// <summary>The steps beside the given one: its parent's sub-steps, or the top-level steps.</summary>
        protected IReadOnlyList<UmlUseCaseFlowEvent> SiblingsOf(UmlUseCaseFlowEvent flowEvent)
        {
            return flowEvent.Parent != null ? flowEvent.Parent.SubEvents : Events;
        }

        /// <summary>Takes a step out of its place, among the top-level steps or its parent's sub-steps.</summary>
        protected void Detach(UmlUseCaseFlowEvent flowEvent)
        {
            if (flowEvent.Parent != null)
                flowEvent.Parent.RemoveSubEvent(flowEvent);
            else
                SetEvents(Events.Where(x => x != flowEvent));
        }

        /// <summary>Puts a step at the index among the sub-steps of the parent, or among the top-level steps.</summary>
        protected void Attach(UmlUseCaseFlowEvent parent, int index, UmlUseCaseFlowEvent flowEvent)
        {
            if (parent != null)
            {
                parent.InsertSubEvent(System.Math.Min(index, parent.SubEvents.Count), flowEvent);
                return;
            }
            List<UmlUseCaseFlowEvent> events = Events.ToList();
            events.Insert(System.Math.Min(index, events.Count), flowEvent);
            SetEvents(events);
        }

        /// <summary>Gives each of the steps, and their sub-steps, the ID that its place gives it under the use case's numbering.</summary>
        protected void Renumber(UmlUseCaseFlowEvent parent, IEnumerable<UmlUseCaseFlowEvent> flowEvents)
        {
            int index = 0;
            foreach (UmlUseCaseFlowEvent flowEvent in flowEvents.ToList())
            {
                flowEvent.CustomID = useCase.GetNumber(parent, index++);
                Renumber(flowEvent, flowEvent.SubEvents);
            }
        }

        protected override void SpecificExecute()
        {
            before = new FlowState(this);
            Change();
            after = new FlowState(this);
        }

        protected override void SpecificUndo()
        {
            before.Restore(this);
        }

        protected override void SpecificRedo()
        {
            after.Restore(this);
        }

        private class FlowState
        {
            private readonly List<UmlUseCaseFlowEvent> events;
            private readonly Dictionary<UmlUseCaseFlowEvent, List<UmlUseCaseFlowEvent>> subEvents = new Dictionary<UmlUseCaseFlowEvent, List<UmlUseCaseFlowEvent>>();
            private readonly Dictionary<UmlUseCaseFlowEvent, string> ids = new Dictionary<UmlUseCaseFlowEvent, string>();

            public FlowState(UseCaseFlowCommand command)
            {
                events = command.Events.ToList();
                Read(events);
            }

            private void Read(IEnumerable<UmlUseCaseFlowEvent> flowEvents)
            {
                foreach (UmlUseCaseFlowEvent flowEvent in flowEvents)
                {
                    subEvents[flowEvent] = flowEvent.SubEvents.ToList();
                    ids[flowEvent] = flowEvent.CustomID;
                    Read(flowEvent.SubEvents);
                }
            }

            public void Restore(UseCaseFlowCommand command)
            {
                foreach (var (flowEvent, children) in subEvents)
                {
                    foreach (UmlUseCaseFlowEvent child in flowEvent.SubEvents.ToList())
                        flowEvent.RemoveSubEvent(child);
                }
                foreach (UmlUseCaseFlowEvent flowEvent in events.Where(x => x.Parent != null))
                    flowEvent.Parent.RemoveSubEvent(flowEvent);
                command.SetEvents(events);
                foreach (var (flowEvent, children) in subEvents)
                {
                    foreach (UmlUseCaseFlowEvent child in children)
                        flowEvent.AddSubEvent(child);
                    flowEvent.CustomID = ids[flowEvent];
                }
            }
        }
    }
}
