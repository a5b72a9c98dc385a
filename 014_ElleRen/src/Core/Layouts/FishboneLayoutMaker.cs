using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fishbone;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts;

/// <summary>
/// Lays a fishbone diagram out around its effect: the spine runs left from the effect's middle,
/// the causes joined to the spine (or to the effect) sit in turn above and below it from the head
/// to the tail, and the options joined to a cause (or to its bone) are stacked beside that cause's
/// bone. Every edge takes the layout's line style; the spine is lengthened past the last bone.
/// </summary>
public class FishboneLayoutMaker : LayoutMaker
{
    private const float BoneSpacing = 220;
    private const float BoneHeight = 140;
    private const float OptionSpacing = 45;

    public FishboneLayoutMaker(LineStyle lineStyle = LineStyle.Default) : base(lineStyle)
    {
    }

    protected override void Layout()
    {
        ConcreteEffect effect = elements.OfType<ConcreteEffect>().FirstOrDefault();
        if (effect == null)
            return;
        List<ConcreteEdge> edges = elements.OfType<ConcreteEdge>().ToList();
        foreach (ConcreteEdge edge in edges)
            edge.LineStyle = LineStyle;

        RectangleF head = effect.Bounds;
        float spineY = head.Y + head.Height / 2;
        ConcreteEdge spine = edges.FirstOrDefault(e => e.ToItem == effect && !(e.FromItem is ConcreteCause));
        float tailX = head.X - BoneSpacing;

        // Causes joined to the spine or straight to the head, in their order on the diagram from the head leftwards.
        List<ConcreteEdge> bones = edges.Where(e => e.FromItem is ConcreteCause && (e.ToItem == effect || (spine != null && e.ToItem == spine)))
            .OrderByDescending(e => e.FromItem.Bounds.X).ToList();
        for (int i = 0; i < bones.Count; i++)
        {
            IConcreteDiagramElement cause = bones[i].FromItem;
            bool above = i % 2 == 0;
            float boneX = head.X - BoneSpacing * (i / 2 + 1);
            tailX = System.Math.Min(tailX, boneX - BoneSpacing / 2);
            SizeF size = cause.Bounds.Size;
            float causeY = above ? spineY - BoneHeight - size.Height : spineY + BoneHeight;
            cause.Bounds = new RectangleF(boneX - BoneHeight / 2 - size.Width / 2, causeY, size.Width, size.Height);
            bones[i].StartPoint = new PointF(boneX - BoneHeight / 2, above ? causeY + size.Height : causeY);
            bones[i].EndPoint = new PointF(boneX, spineY);

            // Options of this cause, placed along its bone from the cause towards the spine, left of the bone.
            List<ConcreteEdge> twigs = edges.Where(e => e.FromItem is ConcreteOption && (e.ToItem == cause || e.ToItem == bones[i])).ToList();
            for (int j = 0; j < twigs.Count; j++)
            {
                IConcreteDiagramElement option = twigs[j].FromItem;
                float fraction = (j + 1f) / (twigs.Count + 1);
                PointF onBone = new PointF(boneX - BoneHeight / 2 * (1 - fraction), above ? spineY - BoneHeight * (1 - fraction) : spineY + BoneHeight * (1 - fraction));
                SizeF optionSize = option.Bounds.Size;
                option.Bounds = new RectangleF(onBone.X - OptionSpacing - optionSize.Width, onBone.Y - optionSize.Height / 2, optionSize.Width, optionSize.Height);
                twigs[j].StartPoint = new PointF(onBone.X - OptionSpacing, onBone.Y);
                twigs[j].EndPoint = onBone;
            }
        }

        if (spine != null)
        {
            spine.StartPoint = new PointF(tailX, spineY);
            spine.EndPoint = new PointF(head.X, spineY);
        }
    }
}
