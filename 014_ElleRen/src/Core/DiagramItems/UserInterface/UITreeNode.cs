using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// A node of a tree or accordion menu mock-up: its text (Name), whether it is shown collapsed, and
/// its subnodes.
/// </summary>
[Serializable]
public class UITreeNode
{
    public UITreeNode(string name)
    {
        Name = name;
    }

    public string Name { get; set; }

    public bool IsCollapsed { get; set; }

    /// <summary>
    /// The node this one is a subnode of; null for a top-level node.
    /// </summary>
    public UITreeNode Parent { get; set; }

    public List<UITreeNode> SubNodes { get; } = new List<UITreeNode>();

    public override string ToString() => Name;

    public void Save(XmlTextWriter xw)
    {
        xw.WriteStartElement("node");
        xw.WriteAttributeString("name", Name ?? "");
        xw.WriteAttributeString("collapsed", SimXmlWriter.BooleanToString(IsCollapsed));
        foreach (UITreeNode subNode in SubNodes)
        {
            subNode.Save(xw);
        }
        xw.WriteEndElement();
    }

    public static UITreeNode Load(XElement nodeElem)
    {
        var node = new UITreeNode(SimXmlReader.GetValue(nodeElem.Attribute("name")))
        {
            IsCollapsed = SimXmlReader.GetBoolean(nodeElem.Attribute("collapsed"))
        };
        foreach (XElement subNodeElem in nodeElem.Elements("node"))
        {
            UITreeNode subNode = Load(subNodeElem);
            subNode.Parent = node;
            node.SubNodes.Add(subNode);
        }
        return node;
    }
}
