/*
 * Draws a feature membership as a relation line with a diamond cap at its end, adding no relation
 * text of its own.
 */
using GarreTix.Common.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLFeatureMembership : ConcreteSysMLTypeRelationship<SysMLFeatureMembership>
{
    public ConcreteSysMLFeatureMembership()
    {
    }

    public ConcreteSysMLFeatureMembership(SysMLFeatureMembership item)
        : base(item)
    {
    }

    public override string GetRelationText()
    {
        // An empty string means this type adds no relation label.
        return "";
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        ItemStyle style = param.GetStyle(this.Style);
        // The selection is drawn before the line so the line sits on top of it.
        DrawSelection(drawer, param);
        DrawRelationLine(drawer, param);
        var line = GetEndLine();
        // A composite membership gets a filled diamond and any other gets an open one, both placed
        // using the end segment.
        if (ModelElement.IsComposite)
        {
            RelationshipCaps.DrawFilledDiamond(drawer, param, style, line);
        }
        else
        {
            RelationshipCaps.DrawDiamond(drawer, param, style, line);
        }
        DrawRelationshipTexts(drawer, param);
    }
}
