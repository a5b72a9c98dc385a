/*
 * Holds a menu item's submenu as a tree of UIMenuItem and writes and reads it recursively. Each
 * level is a "sub-items" element of "menu-item" elements carrying id and name, with that item's
 * own submenu nested inside. Loading builds new items from those attributes in the same project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// An item of a menu mock-up, with the submenu items it opens; the submenu is written inside the
/// item.
/// </summary>
[Serializable]
public class UIMenuItem : UIItem
{
    protected UIMenuItem()
    {
    }

    public UIMenuItem(Project project, string name) : base(project, name)
    {
    }

    public UIMenuItem(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-menu-item";

    private List<UIMenuItem> subItems = new List<UIMenuItem>();

    public List<UIMenuItem> SubItems
    {
        get { return subItems; }
        set
        {
            // A null value is stored as an empty list.
            subItems = value ?? new List<UIMenuItem>();
            MarkAsChanged();
            OnPropertyChanged(value, nameof(SubItems));
        }
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        // A leaf still writes an empty "sub-items" element, which loading reads back as an empty
        // list.
        xw.WriteStartElement("sub-items");
        foreach (UIMenuItem subItem in subItems)
        {
            xw.WriteStartElement("menu-item");
            xw.WriteAttributeString("id", subItem.Uid);
            xw.WriteAttributeString("name", subItem.Name ?? "");
            // The recursive call nests the sub-item's own submenu inside its "menu-item" element.
            subItem.SaveDetail(xw);
            xw.WriteEndElement();
        }
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        XElement subItemsElem = elem.Element("sub-items");
        // Without "sub-items" the current list is kept.
        if (subItemsElem == null)
            return;
        // Assigns the field, not the property, so loading neither marks the item changed nor
        // raises a property change.
        subItems = subItemsElem.Elements("menu-item").Select(x =>
        {
            var subItem = new UIMenuItem(Project, SimXmlReader.GetValue(x.Attribute("name")), SimXmlReader.GetValue(x.Attribute("id")));
            subItem.SetDetailsFromXElement(reader, x);
            return subItem;
        }).ToList();
    }
}
