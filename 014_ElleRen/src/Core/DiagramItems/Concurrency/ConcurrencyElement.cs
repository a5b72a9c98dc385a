using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Base of the concurrency diagram's elements (tasks, their communication and synchronisation
/// objects, hardware boundaries): named elements that keep no data beyond what ModelElement saves.
/// </summary>
[Serializable]
public abstract class ConcurrencyElement<T> : ModelElement<T> where T : class, IConcreteDiagramElement
{
    protected ConcurrencyElement()
    {
    }

    protected ConcurrencyElement(Project project, string name) : base(project, name)
    {
    }

    protected ConcurrencyElement(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
