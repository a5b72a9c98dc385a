/*
 * Holds a context menu's item texts, orientation, side and optional per-item icons, makes its
 * diagram shape, and writes and reads them under a "ui-context-menu" element. Icons sit apart from
 * Items in a dictionary keyed by item index, reached through GetIcon and SetIcon, and SetIcon
 * flags the element as changed.
 */
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// User-interface mock-up: context menu: a callout pointing to the Side, with its items in a row or a column.
/// </summary>
[Serializable]
public class UIContextMenu : SimpleUIObject<ConcreteContextMenu>, IElementWithMultiIcons
{
    /// <summary>
    /// Keys are item indexes, not checked against Items; a missing key means that item has no icon.
    /// </summary>
    private readonly Dictionary<int, Graphic> icons = new Dictionary<int, Graphic>();

    protected UIContextMenu()
    {
    }

    public UIContextMenu(Project project, string name) : base(project, name)
    {
    }

    public UIContextMenu(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-context-menu";

    public List<string> Items { get; set; } = new List<string>();

    /// <summary>
    /// The items as one text, a line each, as the diagram edits them.
    /// </summary>
    public string ListToString()
    {
        return UITextList.ToText(Items);
    }

    public Orientation Orientation { get; set; }

    public Side Side { get; set; }

    /// <summary>
    /// The icon of the item at the index; null for none.
    /// </summary>
    public Graphic GetIcon(int index)
    {
        return icons.TryGetValue(index, out Graphic icon) ? icon : null;
    }

    public void SetIcon(int index, Graphic icon)
    {
        // Setting null removes the entry, so GetIcon returns null for that index afterwards.
        if (icon == null)
            icons.Remove(index);
        else
            icons[index] = icon;
        MarkAsChanged();
    }

    public override ConcreteContextMenu CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteContextMenu(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        xw.WriteStartElement("ui-context-menu");
        xw.WriteAttributeString("orientation", Orientation.ToString());
        xw.WriteAttributeString("side", Side.ToString());
        UITextList.Save(xw, "item", Items);
        // Sorted by index so the file doesn't depend on the order icons were set: icons set at 3
        // then 0 are written 0 then 3.
        foreach (var icon in icons.OrderBy(x => x.Key))
        {
            xw.WriteStartElement("icon");
            xw.WriteAttributeString("index", icon.Key.ToString());
            // Each icon element holds its index as an attribute and the graphic as its child,
            // which loading takes back as the first child.
            icon.Value.Save(xw, false);
            xw.WriteEndElement();
        }
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        XElement detailElem = elem.Element("ui-context-menu");
        if (detailElem == null)
            return;
        Items = UITextList.Load(detailElem, "item");
        Orientation = Enum.TryParse(SimXmlReader.GetValue(detailElem.Attribute("orientation")), out Orientation orientation) ? orientation : default;
        Side = Enum.TryParse(SimXmlReader.GetValue(detailElem.Attribute("side")), out Side side) ? side : default;
        // Cleared so a reload keeps no icon the file lacks; without the detail element the method
        // returns earlier and the icons stay.
        icons.Clear();
        foreach (XElement iconElem in detailElem.Elements("icon"))
        {
            XElement graphicElem = iconElem.Elements().FirstOrDefault();
            // An icon element with no child or a non-numeric index is skipped, and when an index
            // repeats the later one wins.
            if (graphicElem != null && int.TryParse(SimXmlReader.GetValue(iconElem.Attribute("index")), out int index))
                icons[index] = Graphic.Load(graphicElem);
        }
    }
}
