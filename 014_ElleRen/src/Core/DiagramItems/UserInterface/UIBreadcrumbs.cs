/*
 * Holds a breadcrumb bar's style and its list of item texts, makes its diagram shape, and writes
 * and reads both under a "ui-breadcrumbs" element after the base class's part. The item list goes
 * through the shared UITextList helpers, both for the one-line-per-item edit text and for the
 * file.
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
/// User-interface mock-up: breadcrumb bar: the path of places, one item each.
/// </summary>
[Serializable]
public class UIBreadcrumbs : SimpleUIObject<ConcreteBreadcrumbs>
{
    protected UIBreadcrumbs()
    {
    }

    public UIBreadcrumbs(Project project, string name) : base(project, name)
    {
    }

    public UIBreadcrumbs(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-breadcrumbs";

    public BreadcrumbType BreadcrumbType { get; set; }

    public List<string> Items { get; set; } = new List<string>();

    /// <summary>
    /// The items as one text, a line each, as the diagram edits them.
    /// </summary>
    public string BreadcrumbsToString()
    {
        return UITextList.ToText(Items);
    }

    public override ConcreteBreadcrumbs CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteBreadcrumbs(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        xw.WriteStartElement("ui-breadcrumbs");
        // The style is written by its enum member name.
        xw.WriteAttributeString("breadcrumb-type", BreadcrumbType.ToString());
        // Items are written as "item" children, the same name the load below reads, so the two
        // must change together.
        UITextList.Save(xw, "item", Items);
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        XElement detailElem = elem.Element("ui-breadcrumbs");
        // Without this element the style and items stay as they are.
        if (detailElem == null)
            return;
        // A name that doesn't parse as a BreadcrumbType gives the enum's default.
        BreadcrumbType = Enum.TryParse(SimXmlReader.GetValue(detailElem.Attribute("breadcrumb-type")), out BreadcrumbType breadcrumbType) ? breadcrumbType : default;
        Items = UITextList.Load(detailElem, "item");
    }
}
