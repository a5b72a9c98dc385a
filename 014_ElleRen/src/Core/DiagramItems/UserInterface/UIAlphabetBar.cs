/*
 * Defines the alphabet-bar mock-up, which only names its type and makes its diagram shape; it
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
/// User-interface mock-up: alphabet bar: the letters A to Z to jump by.
/// </summary>
[Serializable]
public class UIAlphabetBar : SimpleUIObject<ConcreteAlphabetBar>
{
    protected UIAlphabetBar()
    {
    }

    public UIAlphabetBar(Project project, string name) : base(project, name)
    {
    }

    public UIAlphabetBar(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-alphabet-bar";

    public override ConcreteAlphabetBar CreateTypedDiagramElement(RectangleF bounds)
    {
        // Each call returns a new shape for these bounds.
        return new ConcreteAlphabetBar(this, bounds);
    }
}
