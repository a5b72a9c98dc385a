/*
 * Models a lifeline inside a UML timing frame: a list of states and a map from start tick to
 * timing event, each event naming a state and a duration in ticks. Keys and durations have to
 * agree: UpdateDurations derives durations from keys, merging runs of the same state and
 * stretching the last event to the frame's tick count, while UpdateKeysByDuration derives keys
 * from durations. Saving writes states then events; loading reads them in that order and rebuilds
 * keys by summing durations. The mutators mark the element changed, except the Events setter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;
using ElleRen.Core.Utils;
using System.Xml;
using System.Xml.Linq;

using System.Collections.ObjectModel;

namespace ElleRen.Core.DiagramItems.Uml.Timing
{
    [Serializable]
    public class UmlTimingLifeline : ModelElement
    {
        List<UmlLifelineState> states = new List<UmlLifelineState>();
        
        UmlTimingFrame frame;

        float height;

        /// <summary>
        /// Maps an event's start tick to the event.
        /// </summary>
        private Dictionary<int, UmlTimingEvent> events = new Dictionary<int, UmlTimingEvent>();

        public override string TypeName
        {
            get { return "timing-lifeline"; }
        }

        /// <summary>
        /// Marks changed only when a different frame reference is assigned.
        /// </summary>
        public UmlTimingFrame Frame
        {
            get { return frame; }
            set
            {
                if (this.frame != value)
                {
                    MarkAsChanged();
                }
                this.frame = value;
            }
        }

        [Comparable]
        public float Height
        {
            get { return height; }
            set 
            {
                if (height != value)
                {
                    MarkAsChanged();
                }
                height = value;
            }
        }

        [Comparable(SetMethod = "SetStates")]
        public ReadOnlyCollection<UmlLifelineState> States
        {
            // Callers get a read-only view; changes go through AddState, RemoveState, ClearStates
            // or SetStates so the element is marked changed.
            get { return states.AsReadOnly(); }
        }

        [Comparable()]
        public Dictionary<int, UmlTimingEvent> Events
        {
            get { return events; }
            // Replaces the map without marking the element changed.
            set { this.events = value; }
        }

        private UmlTimingLifeline()
        {
        }

        public UmlTimingLifeline(UmlTimingFrame frame)
        {
            this.frame = frame;
        }

        public UmlTimingLifeline(UmlTimingFrame frame,Project project, string name)
            : base(project, name)
        {
            this.frame = frame;
        }

        public UmlTimingLifeline(UmlTimingFrame frame,Project project, string name, string id)
            : base(project, name, id)
        {
            this.frame = frame;
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("states");
            foreach (UmlLifelineState state in states)
            {
                state.Save(xw);
            }
            xw.WriteEndElement();
            // Events are written in dictionary enumeration order; loading rebuilds keys from that
            // order and the durations.
            xw.WriteStartElement("events");
            foreach (KeyValuePair<int, UmlTimingEvent> pair in events)
            {
                pair.Value.Save(xw);
            }
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // States are read first because event parsing is given the state list. Both "states"
            // and "events" child elements must be present.
            foreach(XElement stateElem in elem.Element("states")
                                              .Elements("state"))
            {
                UmlLifelineState state = UmlLifelineState.FromXElement(stateElem);
                states.Add(state);
            }
            var eventElems = elem.Element("events")
                                 .Elements("event");
            // Keys are running sums of durations cut to int; e.g. durations 3 and 2 give keys 0
            // and 3. A zero duration repeats the key, and the later event under that key is
            // dropped.
            int current = 0;
            foreach (XElement eventElem in eventElems)
            {
                UmlTimingEvent tevent = UmlTimingEvent.FromXElement(eventElem, states);
                if (!events.ContainsKey(current))
                {
                    events.Add(current, tevent);
                }
                current += (int) tevent.Duration;
            }
        }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlStateLifeline(this, bounds);
        }

        /// <summary>
        /// Only "state-lifeline" selects the state form; any other type, including null, gives a
        /// value lifeline.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(string type, RectangleF bounds)
        {
            switch (type)
            {
                case "state-lifeline":
                    return GetConcreteItem(TimingLifelineType.State, bounds);
                default:
                    return GetConcreteItem(TimingLifelineType.Value, bounds);
            }
        }

        public IConcreteDiagramElement GetConcreteItem(TimingLifelineType lifelineType, RectangleF bounds)
        {
            // Enum values other than State and Value reach the throw below.
            switch (lifelineType)
            {
                case TimingLifelineType.State:
                    return new ConcreteUmlStateLifeline(this, bounds);
                case TimingLifelineType.Value:
                    return new ConcreteUmlValueLifeline(this, bounds);
            }
            //should never get here
            throw new ArgumentOutOfRangeException("lifelineType");
        }

        /// <summary>
        /// Walks events sorted by key, keeps only the first of each run of equal states (by ==),
        /// and sets every kept event's duration to the distance to the next kept key. E.g. keys
        /// {2:A, 5:A, 7:B}, first state S, 10 ticks: a filler S event is put at 0, giving {0:S(2),
        /// 2:A(5), 7:B(3)}, and the A at 5 is dropped. Needs at least one state when the first key
        /// is not 0, and a frame.
        /// </summary>
        internal void UpdateDurations()
        {
            MarkAsChanged();
            int current = 0;
            UmlTimingEvent currentEvent = null;
            Dictionary<int, UmlTimingEvent> newEvents = new Dictionary<int, UmlTimingEvent>();
            var list = events.OrderBy(x => x.Key).ToList();
            if (list.Count > 0)
            {
                if (list.First().Key != 0)
                {
                    list.Insert(0, new KeyValuePair<int,UmlTimingEvent>(0, new UmlTimingEvent(states.First(), list.First().Key)));
                }
                for (int i = 0; i < list.Count; i++)
                {
                    KeyValuePair<int, UmlTimingEvent> pair = list[i];
                    int position = pair.Key;
                    if (currentEvent != null && pair.Value.State == currentEvent.State)
                    {
                        currentEvent.Duration += position - current;
                    }
                    else
                    {
                        if (currentEvent != null)
                        {
                            currentEvent.Duration = position - current;
                        }
                        current = position;
                        currentEvent = pair.Value;
                        newEvents.Add(position, pair.Value);
                    }

                }
                events = newEvents;

                if (currentEvent != null)
                {
                    // The last kept event runs to the end of the frame, taken as the count of its
                    // tick mark values.
                    currentEvent.Duration = Frame.TickMarkValues.Count - current;
                }
            }
        }

        public void ClearStates()
        {
            // Events that refer to the removed states are left as they are.
            if (states.Count > 0)
            {
                MarkAsChanged();
                states.Clear();
            }
        }

        public void AddState(UmlLifelineState state)
        {
            MarkAsChanged();
            states.Add(state);
        }

        public void AddStates(IEnumerable<UmlLifelineState> states)
        {
            foreach (UmlLifelineState state in states)
            {
                this.AddState(state);
            }
        }

        /// <summary>
        /// The setter named for States in its Comparable attribute; it marks the element changed
        /// once for the clear (when non-empty) and once per added state.
        /// </summary>
        public void SetStates(IEnumerable<UmlLifelineState> states)
        {
            ClearStates();
            AddStates(states);
        }

        public void RemoveState(UmlLifelineState state)
        {
            if (states.Contains(state))
            {
                MarkAsChanged();
                states.Remove(state);
            }
        }

        public void ClearEvents()
        {
            if (events.Count > 0)
            {
                MarkAsChanged();
                events.Clear();
            }
        }

        /// <summary>
        /// Dictionary.Add throws if the index is already taken; no durations or keys are adjusted.
        /// </summary>
        public void AddEvent(int index, UmlTimingEvent evnt)
        {
            MarkAsChanged();
            events.Add(index, evnt);
        }

        /// <summary>
        /// Visits events in old key order, drops those with zero duration and gives each kept event
        /// a key equal to the sum of kept durations before it; e.g. {0:A(3), 4:B(0), 6:C(2)}
        /// becomes {0:A, 3:C}. Durations are cut to int, so a kept event whose duration truncates
        /// to 0 leaves the next event on the same key, and that next event is dropped.
        /// </summary>
        public void UpdateKeysByDuration()
        {
            MarkAsChanged();

            Dictionary<int, UmlTimingEvent> newEvents = new Dictionary<int, UmlTimingEvent>();
            int current = 0;
            foreach (KeyValuePair<int, UmlTimingEvent> pair in events.OrderBy(x => x.Key))
            {
                if (pair.Value.Duration != 0 && !newEvents.ContainsKey(current))
                {
                    newEvents.Add(current, pair.Value);
                    current += (int) pair.Value.Duration;
                }
            }
            events = newEvents;
        }
    }
}
