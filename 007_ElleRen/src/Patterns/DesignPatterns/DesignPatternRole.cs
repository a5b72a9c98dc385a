using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.Utils;

namespace ElleRen.Patterns.DesignPatterns;

/// <summary>
/// A role of a design pattern (the "Subject", the "Observer" ...): the diagram items that an
/// instance of the pattern gets for it, and how many instances of them it may have
/// (MaximalOccurance 1: one, shared by all the pattern's instances).
/// </summary>
public class DesignPatternRole
{
    public string Name { get; set; }

    public int MinimalOccurance { get; set; } = 1;

    public int MaximalOccurance { get; set; } = 1;

    /// <summary>The template items of the role, cloned for each of its instances.</summary>
    public List<IConcreteDiagramElement> Items { get; } = new List<IConcreteDiagramElement>();

    /// <summary>Writes the role as "role": its model elements first, then its diagram items, as DesignPattern writes its additional items.</summary>
    public void Save(XmlTextWriter writer, SimXmlWriter simXmlWriter)
    {
        writer.WriteStartElement("role");
        writer.WriteAttributeString("name", Name);
        writer.WriteAttributeString("min", MinimalOccurance.ToString());
        writer.WriteAttributeString("max", MaximalOccurance.ToString());
        writer.WriteStartElement("model");
        foreach (var item in Items)
            item.ModelElement.Base.Save(simXmlWriter, true);
        writer.WriteEndElement();
        foreach (var item in Items)
            item.BaseElement.Save(simXmlWriter);
        writer.WriteEndElement();
    }

    /// <summary>Reads a role that Save wrote; its items join the given (pattern's own) diagram.</summary>
    public static DesignPatternRole FromXElement(SimXmlReader reader, Diagram diagram, XElement element)
    {
        var role = new DesignPatternRole
        {
            Name = XmlUtils.GetAttributeOrElementValue(element, "name"),
            MinimalOccurance = int.TryParse((string)element.Attribute("min"), out int min) ? min : 1,
            MaximalOccurance = int.TryParse((string)element.Attribute("max"), out int max) ? max : 1
        };
        foreach (XElement modelElement in element.Element("model")?.Elements("item") ?? Enumerable.Empty<XElement>())
            diagram.Project.AddElementToRepository(SimXmlReader.LoadModelElement(reader, diagram.Project, modelElement));
        foreach (XElement itemElement in element.Elements("item"))
        {
            IConcreteDiagramElement item = ConcreteDiagramElementBase.Load(reader, diagram, itemElement)?.Specification;
            if (item == null)
                continue;
            diagram.AddElement(item, true);
            role.Items.Add(item);
        }
        return role;
    }

    public override string ToString()
    {
        return Name;
    }
}
