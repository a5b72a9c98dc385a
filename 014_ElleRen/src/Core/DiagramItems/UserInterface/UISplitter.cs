/*
 * Splitter mock-up model element. It reports the type name "ui-splitter" and, when placed on a
 * diagram, creates a ConcreteSplitter bound to itself at the given bounds. All its settings and
 * their saving come from ContainerUIObject.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// User-interface mock-up: splitter between two panes.
/// </summary>
[Serializable]
public class UISplitter : ContainerUIObject<ConcreteSplitter>
{
    protected UISplitter()
    {
    }

    public UISplitter(Project project, string name) : base(project, name)
    {
    }

    public UISplitter(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-splitter";

    public override ConcreteSplitter CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSplitter(this, bounds);
    }
}
