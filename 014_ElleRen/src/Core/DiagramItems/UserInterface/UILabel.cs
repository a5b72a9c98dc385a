/*
 * Defines the label mock-up, which only names its type and makes its diagram shape; it stores
 * nothing beyond its base classes.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// User-interface mock-up: label.
/// </summary>
[Serializable]
public class UILabel : SimpleUIObject<ConcreteLabel>
{
    protected UILabel()
    {
    }

    public UILabel(Project project, string name) : base(project, name)
    {
    }

    public UILabel(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-label";

    public override ConcreteLabel CreateTypedDiagramElement(RectangleF bounds)
    {
        // Each call returns a new shape.
        return new ConcreteLabel(this, bounds);
    }
}
