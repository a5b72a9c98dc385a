using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

/// <summary>
/// Atomic composition of a behavior tree: the box in which nodes stack as regions (see
/// ConcreteNode.IsSupportedContainer). It keeps no data beyond its name.
/// </summary>
[Serializable]
public class AtomicComposition : ModelElement<ConcreteAtomicComposition>
{
    protected AtomicComposition()
    {
    }

    public AtomicComposition(Project project, string name) : base(project, name)
    {
    }

    public AtomicComposition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "bt-atomic-composition";

    public override ConcreteAtomicComposition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteAtomicComposition(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
