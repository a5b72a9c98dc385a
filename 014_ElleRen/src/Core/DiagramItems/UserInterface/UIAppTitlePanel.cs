/*
 * Holds which menu-button style an app title panel shows, makes its diagram shape, and writes and
 * reads that style as one attribute of a "ui-app-title-panel" element after the base class's part.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// User-interface mock-up: application title panel, with its menu button on the side that MenuButton names.
/// </summary>
[Serializable]
public class UIAppTitlePanel : SimpleUIObject<ConcreteAppTitlePanel>
{
    protected UIAppTitlePanel()
    {
    }

    public UIAppTitlePanel(Project project, string name) : base(project, name)
    {
    }

    public UIAppTitlePanel(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-app-title-panel";

    public UIMenuButtonStyle MenuButton { get; set; }

    public override ConcreteAppTitlePanel CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteAppTitlePanel(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        xw.WriteStartElement("ui-app-title-panel");
        // The style is written by its enum member name.
        xw.WriteAttributeString("menu-button", MenuButton.ToString());
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        XElement detailElem = elem.Element("ui-app-title-panel");
        // A file without this element keeps the current style.
        if (detailElem == null)
            return;
        // A value that doesn't parse as a UIMenuButtonStyle name gives the enum's default.
        MenuButton = Enum.TryParse(SimXmlReader.GetValue(detailElem.Attribute("menu-button")), out UIMenuButtonStyle menuButton) ? menuButton : default;
    }
}
