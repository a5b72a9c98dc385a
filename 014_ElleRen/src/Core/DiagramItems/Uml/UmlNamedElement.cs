using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Types;

namespace ElleRen.Core.DiagramItems.Uml;

/// <summary>
/// A UML element that has a name and a visibility, shown on diagrams by elements of type T.
/// </summary>
[Serializable]
public abstract class UmlNamedElement<T> : ModelElement<T>, IUmlNamedElement where T : class, IConcreteDiagramElement
{
    protected UmlNamedElement() { }

    protected UmlNamedElement(Project project, string name) : base(project, name) { }

    protected UmlNamedElement(Project project, string name, string id) : base(project, name, id) { }

    public VisibilityType Visibility { get; set; }

    /// <summary>The visibility goes with the element's attributes when one is set.</summary>
    public override void SaveItemAttributes(XmlTextWriter xw)
    {
        base.SaveItemAttributes(xw);
        if (Visibility != null && Visibility != VisibilityType.Undefined)
            xw.WriteAttributeString("visibility", Visibility.Name);
    }

    /// <summary>A named element has no details beyond its attributes; derived elements write theirs.</summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    /// <summary>Reads the visibility that SaveItemAttributes wrote.</summary>
    public override void SetDetailsFromXElement(ElleRen.Core.ProjectXml.SimXmlReader reader, XElement elem)
    {
        string visibility = (string)elem.Attribute("visibility");
        if (visibility != null)
            Visibility = VisibilityTypes.ParseVisibilityByName(visibility);
    }
}
