/*
 * Draws the relation for a SysML perform action usage as a line with an open arrowhead at its end
 * and no relation text. It persists no details of its own.
 */
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLPerformRelationship : ConcreteRelation<SysMLPerformActionUsage>
{
    #region Constructors

    public ConcreteSysMLPerformRelationship()
    {
    }

    public ConcreteSysMLPerformRelationship(SysMLPerformActionUsage item)
        : base(item)
    {
    }

    #endregion

    /// <summary>
    /// An empty label, so no relation name is shown on the line.
    /// </summary>
    public override string GetRelationText() => "";

    #region Drawing

    #region Loading

    public override void LoadItemDetails(SimXmlReader reader, XElement? elem)
    {
    }

    #endregion

    #region Saving

    public override void SaveDetails(SimXmlWriter xw)
    {
    }

    #endregion

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);

        DrawRelationLine(drawer, param);

        var endLine = GetEndLine();
        // The barb points lie 20 times the cap size along the end line, offset by -18 and 18. The
        // cast truncates, so a cap size of 1.5 gives 30 and 1.25 gives 25.
        var p1 = endLine.MoveAndRotatePoint((int)(20.0f * style.CapSize), -18);
        var p2 = endLine.MoveAndRotatePoint((int)(20.0f * style.CapSize), 18);
        drawer.DrawLines(style.Border.RelationshipCapPen,
        [
            p1,
            EndPoint,
            p2
        ]);

        // Relationship texts are drawn with an empty relation label.
        DrawRelationshipTexts(drawer, param, "", true);
    }

    #endregion
}
