/*
 * Holds which keyboard type the mock-up shows, makes its diagram shape, and writes and reads the
 * type as an attribute of a "ui-keyboard" element after the base class's part.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// User-interface mock-up: on-screen keyboard, letters or numeric by its type.
/// </summary>
[Serializable]
public class UIKeyboard : SimpleUIObject<ConcreteKeyboard>
{
    protected UIKeyboard()
    {
    }

    public UIKeyboard(Project project, string name) : base(project, name)
    {
    }

    public UIKeyboard(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-keyboard";

    public KeyboardType KeyboardType { get; set; }

    public override ConcreteKeyboard CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteKeyboard(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        xw.WriteStartElement("ui-keyboard");
        // The type is written by its enum member name.
        xw.WriteAttributeString("keyboard-type", KeyboardType.ToString());
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        XElement detailElem = elem.Element("ui-keyboard");
        // A file without this element keeps the current type.
        if (detailElem == null)
            return;
        // A value that doesn't parse as a KeyboardType name gives the enum's default.
        KeyboardType = Enum.TryParse(SimXmlReader.GetValue(detailElem.Attribute("keyboard-type")), out KeyboardType keyboardType) ? keyboardType : default;
    }
}
