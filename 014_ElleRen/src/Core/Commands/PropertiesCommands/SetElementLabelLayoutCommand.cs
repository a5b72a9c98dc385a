using System.Drawing;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Labels;

namespace ElleRen.Core.Commands.PropertiesCommands;

/// <summary>
/// Gives a label its anchor, its place from that anchor and its width (null lets the text decide
/// the width); undo gives back those it had. The change is recorded against the label's owner.
/// </summary>
public class SetElementLabelLayoutCommand : ChangeTrackedCommand
{
    /// <summary>Gap between a label placed at a side and that side.</summary>
    private const float Gap = 2f;

    private readonly LabelAnchorType anchor;
    private readonly PointF relativePosition;
    private readonly float? width;
    private LabelAnchorType oldAnchor;
    private PointF oldRelativePosition;
    private float? oldWidth;

    public ElementLabel Label { get; }

    public SetElementLabelLayoutCommand(ElementLabel label, LabelAnchorType anchor, PointF relativePosition, float? width) : base(label.Owner)
    {
        Label = label;
        this.anchor = anchor;
        this.relativePosition = relativePosition;
        this.width = width;
    }

    /// <summary>
    /// The label at a side or corner of its owner: outside for Left, Right, Top and Bottom, inside
    /// for the others, its near edge a small gap from the side; centred on the anchor otherwise.
    /// </summary>
    public static SetElementLabelLayoutCommand PlaceAt(ElementLabel label, LabelAnchorType anchor)
    {
        float x = label.Bounds.Width / 2 + Gap, y = label.Bounds.Height / 2 + Gap;
        PointF position = anchor switch
        {
            LabelAnchorType.Left => new PointF(-x, 0),
            LabelAnchorType.Right => new PointF(x, 0),
            LabelAnchorType.Top => new PointF(0, -y),
            LabelAnchorType.Bottom => new PointF(0, y),
            LabelAnchorType.LeftInside => new PointF(x, 0),
            LabelAnchorType.RightInside => new PointF(-x, 0),
            LabelAnchorType.TopInside => new PointF(0, y),
            LabelAnchorType.BottomInside => new PointF(0, -y),
            LabelAnchorType.LeftTopCornerInside => new PointF(x, y),
            LabelAnchorType.RightTopCornerInside => new PointF(-x, y),
            LabelAnchorType.LeftBottomCornerInside => new PointF(x, -y),
            LabelAnchorType.RightBottomCornerInside => new PointF(-x, -y),
            _ => PointF.Empty,
        };
        return new SetElementLabelLayoutCommand(label, anchor, position, label.Width);
    }

    protected override void SpecificExecute()
    {
        oldAnchor = Label.AnchorType;
        oldRelativePosition = Label.RelativePosition;
        oldWidth = Label.Width;
        Set(anchor, relativePosition, width);
    }

    protected override void SpecificUndo()
    {
        Set(oldAnchor, oldRelativePosition, oldWidth);
    }

    protected override void SpecificRedo()
    {
        Set(anchor, relativePosition, width);
    }

    private void Set(LabelAnchorType anchorType, PointF position, float? labelWidth)
    {
        Label.AnchorType = anchorType;
        Label.RelativePosition = position;
        Label.Width = labelWidth;
        Label.UpdateBounds();
        Label.Owner?.InvalidateLayout();
    }
}
