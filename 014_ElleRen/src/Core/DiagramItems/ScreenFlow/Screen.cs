/*
 * Model element for a screen in a screen flow, with one ScreenType setting. It is saved by name as
 * the "type" attribute of a "screen" element and read back on load. Its diagram shape is a
 * ConcreteScreen at the given bounds.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.ScreenFlow;

/// <summary>
/// Screen flow: a screen of the application, whose associated diagram is its mock-up; its type
/// gives the frame it is drawn in (window, browser, smartphone ...).
/// </summary>
[Serializable]
public class Screen : ModelElement<ConcreteScreen>
{
    private ScreenType screenType;

    protected Screen()
    {
    }

    public Screen(Project project, string name) : base(project, name)
    {
    }

    public Screen(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "screenflow-screen";

    public ScreenType ScreenType
    {
        get { return screenType; }
        set
        {
            // Like the flow's setters: an unchanged value or a locked element is ignored, and
            // otherwise the element is marked changed before the field is set and the event
            // raised.
            if (screenType != value && !IsLocked())
            {
                MarkAsChanged();
                screenType = value;
                OnPropertyChanged(value, nameof(ScreenType));
            }
        }
    }

    public override ConcreteScreen CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteScreen(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        xw.WriteStartElement("screen");
        xw.WriteAttributeString("type", screenType.ToString());
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        XElement screenElem = elem.Element("screen");
        // A missing element or an unparsable type leaves screenType unchanged. The field is
        // written directly, so loading does not mark the element changed.
        if (screenElem != null && Enum.TryParse(SimXmlReader.GetValue(screenElem.Attribute("type")), out ScreenType type))
            screenType = type;
    }
}
