using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// An item of a mock-up control that lists items (IElementWithUIItems): a named model element with
/// no shape of its own; its control draws it.
/// </summary>
[Serializable]
public class UIItem : ModelElement
{
    protected UIItem()
    {
    }

    public UIItem(Project project, string name) : base(project, name)
    {
    }

    public UIItem(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "ui-item";

    public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
