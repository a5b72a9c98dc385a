/*
 * Defines the "detail-expansion" relation type, which creates ConcreteDetailExpansion diagram
 * elements and writes no extra detail XML when saved.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UserInterface;

[Serializable]
public class DetailExpansion : AbstractRelation<ConcreteDetailExpansion>
{
    public override string TypeName => "detail-expansion";

    protected DetailExpansion()
    {
    }

    public DetailExpansion(Project project, String name) : base(project, name)
    {
    }
    public DetailExpansion(Project project, String name, String id) : base(project, name, id)
    {
    }

    /// <summary>
    /// The bounds are not used; the new concrete element gets only this relation.
    /// </summary>
    public override ConcreteDetailExpansion CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteDetailExpansion(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        // Nothing to do in here.
    }
}
