using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// Base of the user-interface mock-up model elements: how the control's texts are shown, where its
/// size and tab-index labels stand, its tab index, and whether the GUI simulation lets it be
/// dragged or shows it disabled.
/// </summary>
[Serializable]
public abstract class UIObject<T> : ModelElement<T>, IUIObject where T : class, IConcreteDiagramElement
{
    protected UIObject()
    {
    }

    public UIObject(Project project, string name) : base(project, name)
    {
    }

    public UIObject(Project project, string name, string id) : base(project, name, id)
    {
    }

    public UICaptionType CaptionType { get; set; }

    public UISizeLabelType SizeLabel { get; set; }

    public bool Draggable { get; set; }

    public UISizeLabelType TabIndexLabel { get; set; }

    public int TabIndex { get; set; }

    public bool Disabled { get; set; }

    public override void SaveDetail(XmlTextWriter xw)
    {
        xw.WriteStartElement("ui-object");
        xw.WriteAttributeString("caption-type", CaptionType.ToString());
        xw.WriteAttributeString("size-label", SizeLabel.ToString());
        xw.WriteAttributeString("draggable", SimXmlWriter.BooleanToString(Draggable));
        xw.WriteAttributeString("tab-index-label", TabIndexLabel.ToString());
        xw.WriteAttributeString("tab-index", TabIndex.ToString());
        xw.WriteAttributeString("disabled", SimXmlWriter.BooleanToString(Disabled));
        xw.WriteEndElement();
    }

    /// <summary>
    /// Reads what SaveDetail wrote; a file without it leaves the defaults.
    /// </summary>
    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        XElement uiElem = elem.Element("ui-object");
        if (uiElem == null)
            return;
        CaptionType = Enum.TryParse(SimXmlReader.GetValue(uiElem.Attribute("caption-type")), out UICaptionType captionType) ? captionType : default;
        SizeLabel = Enum.TryParse(SimXmlReader.GetValue(uiElem.Attribute("size-label")), out UISizeLabelType sizeLabel) ? sizeLabel : default;
        Draggable = SimXmlReader.GetBoolean(uiElem.Attribute("draggable"));
        TabIndexLabel = Enum.TryParse(SimXmlReader.GetValue(uiElem.Attribute("tab-index-label")), out UISizeLabelType tabIndexLabel) ? tabIndexLabel : default;
        TabIndex = int.TryParse(SimXmlReader.GetValue(uiElem.Attribute("tab-index")), out int tabIndex) ? tabIndex : 0;
        Disabled = SimXmlReader.GetBoolean(uiElem.Attribute("disabled"));
    }
}
