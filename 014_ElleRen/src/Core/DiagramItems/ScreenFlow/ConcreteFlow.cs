using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.ScreenFlow;

/// <summary>
/// Line of a screen flow, from a screen to the screen it leads to.
/// </summary>
[Serializable]
public class ConcreteFlow : ConcreteRelation<Flow>
{
    protected ConcreteFlow()
    {
    }

    public ConcreteFlow(Flow item) : base(item)
    {
    }

    public override bool IsDirected() => true;

    /// <summary>A line with a filled arrowhead at the screen it leads to, and its name.</summary>
    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        DrawSelection(drawer, param);
        DrawRelationLine(drawer, param);
        RelationshipCaps.DrawFilledTriangle(drawer, param, param.GetStyle(Style), GetEndLine());
        DrawRelationshipTexts(drawer, param);
    }
}
