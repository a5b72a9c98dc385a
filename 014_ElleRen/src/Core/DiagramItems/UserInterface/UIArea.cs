/*
 * Defines the area mock-up, a container control that only names its type and makes its diagram
 * shape; it adds no fields and stores nothing beyond its base classes.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// User-interface mock-up: area that holds other controls.
/// </summary>
[Serializable]
public class UIArea : ContainerUIObject<ConcreteArea>
{
    protected UIArea()
    {
    }

    public UIArea(Project project, string name) : base(project, name)
    {
    }

    public UIArea(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-area";

    public override ConcreteArea CreateTypedDiagramElement(RectangleF bounds)
    {
        // Each call returns a new shape.
        return new ConcreteArea(this, bounds);
    }
}
