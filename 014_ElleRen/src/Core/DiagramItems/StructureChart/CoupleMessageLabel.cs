using System;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.StructureChart
{
    /// <summary>The label that shows one message of a couple beside the couple's line.</summary>
    [Serializable]
    public class CoupleMessageLabel : ElementLabel
    {
        public CoupleMessageLabel(IConcreteDiagramElement owner, CoupleMessage message) : base(owner, LabelAnchorType.ToElement)
        {
            Message = message;
        }

        public CoupleMessage Message { get; }

        protected override string XmlName => "couple-message";
    }
}
