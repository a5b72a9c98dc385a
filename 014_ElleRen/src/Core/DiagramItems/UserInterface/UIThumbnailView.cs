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
/// User-interface mock-up: thumbnail view: its items' captions, or the texts of the linked Model when one is set.
/// </summary>
[Serializable]
public class UIThumbnailView : SimpleUIObject<ConcreteThumbnailView>
{
    /// <summary>Id of the linked model read from the project file, bound by ReplacePlaceholders.</summary>
    private string modelId;

    protected UIThumbnailView()
    {
    }

    public UIThumbnailView(Project project, string name) : base(project, name)
    {
    }

    public UIThumbnailView(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-thumbnail-view";

    public List<string> Items { get; set; } = new List<string>();

    /// <summary>
    /// The items as one text, a line each, as the diagram edits them.
    /// </summary>
    public string ItemsToString()
    {
        return UITextList.ToText(Items);
    }

    /// <summary>
    /// The element whose enumerated texts the control lists instead of its own items; null for none.
    /// </summary>
    public IElementWithEnumeratedData Model { get; set; }

    public bool ShowCaptions { get; set; }

    public bool ShowOutline { get; set; }

    public override ConcreteThumbnailView CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteThumbnailView(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        xw.WriteStartElement("ui-thumbnail-view");
        if (Model != null)
            xw.WriteAttributeString("model", Model.Uid);
        xw.WriteAttributeString("show-captions", SimXmlWriter.BooleanToString(ShowCaptions));
        xw.WriteAttributeString("show-outline", SimXmlWriter.BooleanToString(ShowOutline));
        UITextList.Save(xw, "item", Items);
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        XElement detailElem = elem.Element("ui-thumbnail-view");
        if (detailElem == null)
            return;
        Items = UITextList.Load(detailElem, "item");
        modelId = SimXmlReader.GetValue(detailElem.Attribute("model"));
        ShowCaptions = SimXmlReader.GetBoolean(detailElem.Attribute("show-captions"));
        ShowOutline = SimXmlReader.GetBoolean(detailElem.Attribute("show-outline"));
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
