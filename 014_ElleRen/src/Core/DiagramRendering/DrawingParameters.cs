using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.DiagramRendering
{
    /// <summary>
    /// State read while one element is drawn: whether editing is on, whether the element is
    /// hovered or selected, which item, grip and field lie under the pointer, which nested diagrams
    /// were already drawn, and the offset and clip of a nested drawing.
    /// </summary>
    public class DrawingParameters
    {
        public DrawingParameters(bool isEditMode, bool isHover, bool isSelected)
        {
            IsEditMode = isEditMode;
            IsHover = isHover;
            IsSelected = isSelected;
        }

        public bool IsEditMode { get; set; }

        public bool IsHover { get; set; }

        public bool IsSelected { get; set; }

        public IConcreteDiagramElement HoverItem { get; set; }

        public IConcreteDiagramElement SelectedItem { get; set; }

        public DiagramNavigableField HoverField { get; set; }

        /// <summary>
        /// NoneGrip, not null, marks that no resize grip is under the pointer.
        /// </summary>
        public ItemGrip HoverGrip { get; set; } = ItemGrip.NoneGrip;

        /// <summary>
        /// Diagrams already drawn inside this drawing, so that a diagram shown within itself is
        /// drawn once.
        /// </summary>
        public List<Diagram> DrawnDiagrams { get; set; } = new List<Diagram>();

        public Dictionary<ConcreteRelation, List<Intersection>> Intersections { get; set; }

        public bool FormatVirtualAsItalic { get; set; }

        public bool ShowObjectMarqueeForInvisibleObjects { get; set; }

        public bool IsGuiSimulation { get; set; }

        public bool SimplifiedRendering { get; set; }

        /// <summary>
        /// Screen offset of nested elements drawn at another place than their own (the page of a
        /// tab control, say).
        /// </summary>
        public PointF Offset { get; set; }

        /// <summary>
        /// Area nested elements are clipped to; null for none.
        /// </summary>
        public RectangleF? ClipBounds { get; set; }

        /// <summary>
        /// The fields drawn so far, with their places.
        /// </summary>
        public List<DrawnField> DrawnFields { get; } = new List<DrawnField>();

        /// <summary>
        /// What the drawing changes of the element (a replacement style, hidden); null for none.
        /// </summary>
        public DrawingModification DrawingModification { get; set; }

        private static readonly string[] textStyleGroups = { "Name", "Stereotype", "TaggedValue", "PartHeader", "StrongText", "Text" };

        /// <summary>
        /// The style the element is drawn with: its own, with the parts that the drawing
        /// modification replaces taken from its replacement style.
        /// </summary>
        public ItemStyle GetStyle(ItemStyle style)
        {
            ItemStyle replacement = DrawingModification?.ReplacementStyle;
            if (replacement == null || style == null)
                return style;
            if (DrawingModification.ReplaceAll)
                return replacement;

            ItemStyle result = new ItemStyle(style);
            if (DrawingModification.ReplaceBorder)
                result.Border = replacement.Border;
            if (DrawingModification.ReplaceBackgroundColor)
                result.Background = replacement.Background;
            foreach (string group in textStyleGroups)
            {
                var from = replacement.GetTextStyle(group);
                var to = result.GetTextStyle(group);
                if (DrawingModification.ReplaceTextStyle || DrawingModification.ReplaceTextFont)
                {
                    to.Font = from.Font;
                    to.FitTextToBounds = from.FitTextToBounds;
                }
                if (DrawingModification.ReplaceTextStyle || DrawingModification.ReplaceTextColor)
                    to.Color = from.Color;
            }
            return result;
        }
    }
}
