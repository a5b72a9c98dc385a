/*
 * Defines a project model element for a reference to another diagram, identified by the type name
 * "diagram-reference" and flagged as a container. It builds its on-diagram form as a
 * ConcreteDiagramReference and keeps the base list setup.
 */
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Diagramming;
using ElleRen.Core.DataLayer;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Special;

/// <summary>
/// Represents a reference to a diagram within the project.
/// </summary>
[System.Serializable]
public class DiagramReference : ModelElement<ConcreteDiagramReference>
{
    public override string TypeName => "diagram-reference";

    public override bool IsContainer => true;

    protected DiagramReference() { }

    public DiagramReference(Project project, string name) : base(project, name) { }

    public DiagramReference(Project project, string name, string id) : base(project, name, id) { }

    public override void InitializeLists()
    {
        base.InitializeLists();
    }

    public override ConcreteDiagramReference CreateTypedDiagramElement(RectangleF bounds)
    {
        // The new visual element receives this model object and the requested bounds.
        return new ConcreteDiagramReference(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
