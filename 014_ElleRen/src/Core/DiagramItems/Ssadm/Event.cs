/*
 * Models an event holding a connector to sub-events and an event type. Both setters act only on a
 * real change to an unlocked element, marking the element changed before assigning and notifying.
 * Only the event type is persisted, as the "type" attribute of an "event" child element. Two
 * string mappings that mirror each other convert it.
 */
using GarreTix;
using System;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;

using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Ssadm;

[Serializable]
public class Event : ModelElement<ConcreteEvent>, IEventParent
{
	Connector connector;
	EventType eventType;

	public override string TypeName => "elh-event";

	[Comparable]
	public Connector ConnectorToSubEvents
	{
		get => connector;
		set
		{
			// The connector is compared by reference, so assigning the same instance does nothing.
			// A locked element ignores the change without reporting it.
			if (!ReferenceEquals(connector, value) && !IsLocked())
			{
				MarkAsChanged();
				connector = value;
				OnPropertyChanged(value, "ConnectorToSubEvents");
			}
		}
	}

	[Comparable]
	public EventType EventType
	{
		get => eventType;
		set
		{
			if (eventType != value && !IsLocked())
			{
				MarkAsChanged();
				eventType = value;
				OnPropertyChanged(value, "EventType");
			}
		}
	}

	protected Event() { }

	public Event(Project project, string name) : base(project, name) { }

	public Event(Project project, string name, string id) : base(project, name, id) { }

	public override ConcreteEvent CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteEvent(this, bounds);
	}

	public override void SaveDetail(XmlTextWriter xw)
	{
		xw.WriteStartElement("event");
		xw.WriteAttributeString("type", EventTypeToString(eventType));
		xw.WriteEndElement();
	}

	/// <summary>
	/// An enum value outside the four cases is written as an empty string.
	/// </summary>
	private static string EventTypeToString(EventType eventType)
	{
		switch (eventType)
		{
			case EventType.Sequence:
				return "sequence";
			case EventType.Selection:
				return "selection";
			case EventType.Iteration:
				return "itertion";
			case EventType.NullSelection:
				return "null";
			default:
				return "";
		}
	}

	/// <summary>
	/// This reverses EventTypeToString for its four strings. Any other text, including the empty
	/// string written for an unmapped type, reads back as Sequence.
	/// </summary>
	private static EventType EventTypeFromString(string eventType)
	{
		switch (eventType)
		{
			case "sequence":
				return EventType.Sequence;
			case "selection":
				return EventType.Selection;
			case "itertion":
				return EventType.Iteration;
			case "null":
				return EventType.NullSelection;
			default:
				return EventType.Sequence;
		}
	}

	public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
	{
		var eventElem = xElem.Element("event");

		if (eventElem != null)
		{
			// The field is set directly, so loading skips the lock check, change mark and
			// notification done by the EventType setter. Without an "event" child the current type
			// is kept.
			eventType = EventTypeFromString(XmlUtils.GetValue(eventElem.Attribute("type")));
		}
	}
}
