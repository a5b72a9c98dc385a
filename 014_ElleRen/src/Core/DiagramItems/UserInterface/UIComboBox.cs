using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// User-interface mock-up: combo box: its own list items, or the texts of the linked Model when one is set.
/// </summary>
[Serializable]
public class UIComboBox : SimpleUIObject<ConcreteComboBox>
{
    /// <summary>Id of the linked model read from the project file, bound by ReplacePlaceholders.</summary>
    private string modelId;

    protected UIComboBox()
    {
    }

    public UIComboBox(Project project, string name) : base(project, name)
    {
    }

    public UIComboBox(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-combo-box";

    public List<string> ListItems { get; set; } = new List<string>();

    /// <summary>
    /// The listItems as one text, a line each, as the diagram edits them.
    /// </summary>
    public string ListToString()
    {
        return UITextList.ToText(ListItems);
    }

    /// <summary>
    /// The element whose enumerated texts the control lists instead of its own items; null for none.
    /// </summary>
    public IElementWithEnumeratedData Model { get; set; }

    public override ConcreteComboBox CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteComboBox(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        xw.WriteStartElement("ui-combo-box");
        if (Model != null)
            xw.WriteAttributeString("model", Model.Uid);
        UITextList.Save(xw, "item", ListItems);
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        XElement detailElem = elem.Element("ui-combo-box");
        if (detailElem == null)
            return;
        ListItems = UITextList.Load(detailElem, "item");
        modelId = SimXmlReader.GetValue(detailElem.Attribute("model"));
    }

    public override void ReplacePlaceholders()
    {
        base.ReplacePlaceholders();
        if (Model == null && !string.IsNullOrEmpty(modelId))
        {
            Model = Project.FindModelElementInAllRepositories(modelId) as IElementWithEnumeratedData;
        }
    }
}
