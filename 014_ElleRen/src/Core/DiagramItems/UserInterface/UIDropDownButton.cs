/*
 * Defines the drop-down button mock-up, which only names its type and makes its diagram shape; it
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
/// User-interface mock-up: drop-down button.
/// </summary>
[Serializable]
public class UIDropDownButton : SimpleUIObject<ConcreteDropDownButton>
{
    protected UIDropDownButton()
    {
    }

    public UIDropDownButton(Project project, string name) : base(project, name)
    {
    }

    public UIDropDownButton(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-drop-down-button";

    public override ConcreteDropDownButton CreateTypedDiagramElement(RectangleF bounds)
    {
        // Each call returns a new shape for these bounds.
        return new ConcreteDropDownButton(this, bounds);
    }
}
