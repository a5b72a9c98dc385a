/*
 * Holds an alert mock-up's type and message, makes its diagram shape, and writes and reads both as
 * attributes of a "ui-alert" element after the base class's part.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// User-interface mock-up: alert box: an icon by its type, the title (name) and a message.
/// </summary>
[Serializable]
public class UIAlert : SimpleUIObject<ConcreteAlert>
{
    protected UIAlert()
    {
    }

    public UIAlert(Project project, string name) : base(project, name)
    {
    }

    public UIAlert(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-alert";

    public AlertType AlertType { get; set; }

    public string Message { get; set; }

    public override ConcreteAlert CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteAlert(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        xw.WriteStartElement("ui-alert");
        xw.WriteAttributeString("alert-type", AlertType.ToString());
        // A null message is written as an empty attribute value, so the attribute is always
        // present.
        xw.WriteAttributeString("message", Message ?? "");
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        XElement detailElem = elem.Element("ui-alert");
        // A file without this element leaves the type and message as they are.
        if (detailElem == null)
            return;
        // The type is stored by enum member name, and a value that doesn't parse as one falls back
        // to the enum's default.
        AlertType = Enum.TryParse(SimXmlReader.GetValue(detailElem.Attribute("alert-type")), out AlertType alertType) ? alertType : default;
        Message = SimXmlReader.GetValue(detailElem.Attribute("message"));
    }
}
