/*
 * Holds an accordion menu's node tree, turns it into the tab-indented text the diagram edits,
 * makes its diagram shape, and writes and reads the tree under a "ui-accordion-menu" element.
 * NodeHierarchyToString walks the tree depth first through AppendNodes, while SaveDetail and
 * SetDetailsFromXElement let the base class handle its part before the tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// User-interface mock-up: accordion menu, a tree of nodes whose collapsed nodes hide their
/// subnodes.
/// </summary>
[Serializable]
public class UIAccordionMenu : SimpleUIObject<ConcreteAccordionMenu>
{
    protected UIAccordionMenu()
    {
    }

    public UIAccordionMenu(Project project, string name) : base(project, name)
    {
    }

    public UIAccordionMenu(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-accordion-menu";

    public List<UITreeNode> TreeNodes { get; set; } = new List<UITreeNode>();

    /// <summary>
    /// The nodes as one text, a line each, indented by a tab per level, as the diagram edits them.
    /// </summary>
    public string NodeHierarchyToString()
    {
        var text = new StringBuilder();
        // Roots start at level 0, and each recursion adds one tab.
        AppendNodes(text, TreeNodes, 0);
        // AppendLine leaves a break after the last node, which this removes: a root A with subnode
        // B gives "A", a line break, then a tab and "B"; no nodes give an empty string.
        return text.ToString().TrimEnd('\r', '\n');
    }

    private static void AppendNodes(StringBuilder text, IEnumerable<UITreeNode> nodes, int level)
    {
        foreach (UITreeNode node in nodes)
        {
            text.Append('\t', level).AppendLine(node.Name);
            // Subnodes follow their parent at once, so the text lists the tree in depth-first
            // order.
            AppendNodes(text, node.SubNodes, level + 1);
        }
    }

    public override ConcreteAccordionMenu CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteAccordionMenu(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        xw.WriteStartElement("ui-accordion-menu");
        foreach (UITreeNode node in TreeNodes)
        {
            node.Save(xw);
        }
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        XElement detailElem = elem.Element("ui-accordion-menu");
        // Without this element the current nodes are kept; with it they are replaced by the loaded
        // "node" children, in document order.
        if (detailElem == null)
            return;
        TreeNodes = detailElem.Elements("node").Select(UITreeNode.Load).ToList();
    }
}
