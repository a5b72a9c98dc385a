/*
 * Model element of a text-box mock-up with three display flags kept as plain booleans. SaveDetail
 * writes the inherited details, then the flags as attributes of a ui-text-box element.
 * SetDetailsFromXElement reads the inherited details first, then the three flags, and leaves them
 * unchanged when the file has no ui-text-box element.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// User-interface mock-up: text box, shown as a password box when ShowPasswordDots is set.
/// </summary>
[Serializable]
public class UITextBox : SimpleUIObject<ConcreteTextBox>
{
    protected UITextBox()
    {
    }

    public UITextBox(Project project, string name) : base(project, name)
    {
    }

    public UITextBox(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-text-box";

    public bool ShowDisplayPasswordButton { get; set; }

    public bool ShowPasswordDots { get; set; }

    public bool ShowTextCursor { get; set; }

    public override ConcreteTextBox CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteTextBox(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        // The inherited details come first, and SetDetailsFromXElement reads them first too.
        base.SaveDetail(xw);
        xw.WriteStartElement("ui-text-box");
        xw.WriteAttributeString("show-display-password-button", SimXmlWriter.BooleanToString(ShowDisplayPasswordButton));
        xw.WriteAttributeString("show-password-dots", SimXmlWriter.BooleanToString(ShowPasswordDots));
        xw.WriteAttributeString("show-text-cursor", SimXmlWriter.BooleanToString(ShowTextCursor));
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        XElement detailElem = elem.Element("ui-text-box");
        if (detailElem == null)
            return;
        // Each attribute name here must match the one SaveDetail writes; renaming only one side
        // makes a saved flag load as whatever GetBoolean yields for an absent attribute.
        ShowDisplayPasswordButton = SimXmlReader.GetBoolean(detailElem.Attribute("show-display-password-button"));
        ShowPasswordDots = SimXmlReader.GetBoolean(detailElem.Attribute("show-password-dots"));
        ShowTextCursor = SimXmlReader.GetBoolean(detailElem.Attribute("show-text-cursor"));
    }
}
