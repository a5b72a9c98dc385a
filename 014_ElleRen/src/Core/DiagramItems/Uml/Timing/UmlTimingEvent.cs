using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Uml.Timing
{
    /// <summary>
    /// A stretch of a timing lifeline: the state it is in and for how many tick marks.
    /// </summary>
    [Serializable]
    public class UmlTimingEvent
    {
        public UmlTimingEvent(UmlLifelineState state, float duration)
        {
            State = state;
            Duration = duration;
        }

        public UmlLifelineState State { get; set; }
        public float Duration { get; set; }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("event");
            xw.WriteAttributeString("state", State?.Name ?? "");
            xw.WriteAttributeString("duration", XmlConvert.ToString(Duration));
            xw.WriteEndElement();
        }

        /// <summary>
        /// Reads an event back; its state is the one of the lifeline's states with the saved name
        /// (none when no state has it).
        /// </summary>
        public static UmlTimingEvent FromXElement(XElement elem, IEnumerable<UmlLifelineState> states)
        {
            string stateName = (string)elem.Attribute("state");
            return new UmlTimingEvent(states.FirstOrDefault(x => x.Name == stateName), (float?)elem.Attribute("duration") ?? 0f);
        }
    }
}
