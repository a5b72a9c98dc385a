/*
 * Model element of a row-of-tabs mock-up whose tabs are plain strings. Saving writes the inherited
 * details, then a ui-tabs element holding one tab child per text through UITextList. Loading reads
 * the inherited details first and replaces the list only when that element is present.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// User-interface mock-up: row of tabs, one text each.
/// </summary>
[Serializable]
public class UITabs : SimpleUIObject<ConcreteTabs>
{
    protected UITabs()
    {
    }

    public UITabs(Project project, string name) : base(project, name)
    {
    }

    public UITabs(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-tabs";

    public List<string> Tabs { get; set; } = new List<string>();

    /// <summary>
    /// The tabs as one text, a line each, as the diagram edits them.
    /// </summary>
    public string TabsToString()
    {
        // Joins the texts with Environment.NewLine, so tabs Home and Help give the two lines Home
        // and Help, and an empty list gives an empty string.
        return UITextList.ToText(Tabs);
    }

    public override ConcreteTabs CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteTabs(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        xw.WriteStartElement("ui-tabs");
        UITextList.Save(xw, "tab", Tabs);
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        XElement detailElem = elem.Element("ui-tabs");
        if (detailElem == null)
            return;
        // A tab element without a text attribute becomes an empty string here rather than null.
        Tabs = UITextList.Load(detailElem, "tab");
    }
}
