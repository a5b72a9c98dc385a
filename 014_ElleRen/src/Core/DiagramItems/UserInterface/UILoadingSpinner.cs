/*
 * Defines the loading-spinner mock-up, which only names its type and makes its diagram shape; it
 * overrides no save or load method, so it stores nothing beyond its base classes.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// User-interface mock-up: loading spinner.
/// </summary>
[Serializable]
public class UILoadingSpinner : SimpleUIObject<ConcreteLoadingSpinner>
{
    protected UILoadingSpinner()
    {
    }

    public UILoadingSpinner(Project project, string name) : base(project, name)
    {
    }

    public UILoadingSpinner(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-loading-spinner";

    public override ConcreteLoadingSpinner CreateTypedDiagramElement(RectangleF bounds)
    {
        // Each call returns a new shape for these bounds.
        return new ConcreteLoadingSpinner(this, bounds);
    }
}
