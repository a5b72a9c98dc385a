/*
 * Model element of a tab control mock-up that keeps an ordered list of UITab objects. ActiveTab is
 * the tab shown by its first ConcreteTabControl; if that reports none it is the first tab, and
 * null when the list is empty. Saving writes the inherited details, then a ui-tab-control element
 * with one tab child per tab carrying its id and name. Loading reads the inherited details, then
 * rebuilds the list from those children.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// User-interface mock-up: tab control, whose tab pages hold other controls.
/// </summary>
[Serializable]
public class UITabControl : ContainerUIObject<ConcreteTabControl>
{
    protected UITabControl()
    {
    }

    public UITabControl(Project project, string name) : base(project, name)
    {
    }

    public UITabControl(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-tab-control";

    /// <summary>
    /// Order is kept through saving and loading, and the first entry serves as ActiveTab when no
    /// diagram element reports one.
    /// </summary>
    public List<UITab> Tabs { get; set; } = new List<UITab>();

    /// <summary>The tab that the control's diagram element shows, else the first.</summary>
    public UITab ActiveTab => ConcreteElements.OfType<ConcreteTabControl>().FirstOrDefault()?.ActiveTab ?? Tabs.FirstOrDefault();

    public override ConcreteTabControl CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteTabControl(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        xw.WriteStartElement("ui-tab-control");
        foreach (UITab tab in Tabs)
        {
            xw.WriteStartElement("tab");
            xw.WriteAttributeString("id", tab.Uid);
            xw.WriteAttributeString("name", tab.Name ?? "");
            xw.WriteEndElement();
        }
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        XElement detailElem = elem.Element("ui-tab-control");
        if (detailElem == null)
            return;
        // Saved ids are kept, so a reference to a tab by its id still matches after loading. A tab
        // element without an id gets a new Guid, and a file without ui-tab-control keeps the
        // current list.
        Tabs = detailElem.Elements("tab")
            .Select(x => new UITab(SimXmlReader.GetValue(x.Attribute("name")), SimXmlReader.GetValue(x.Attribute("id")) ?? Guid.NewGuid().ToString()))
            .ToList();
    }
}
