/*
 * Defines the login-panel mock-up, which only names its type and makes its diagram shape; it
 * stores nothing beyond its base classes.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// User-interface mock-up: login panel.
/// </summary>
[Serializable]
public class UILogin : SimpleUIObject<ConcreteLogin>
{
    protected UILogin()
    {
    }

    public UILogin(Project project, string name) : base(project, name)
    {
    }

    public UILogin(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-login";

    public override ConcreteLogin CreateTypedDiagramElement(RectangleF bounds)
    {
        // Each call returns a new shape.
        return new ConcreteLogin(this, bounds);
    }
}
