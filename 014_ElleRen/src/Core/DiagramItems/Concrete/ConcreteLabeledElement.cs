using System;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Concrete
{
    /// <summary>
    /// An element whose name stands in a label of its own, below the element unless the user
    /// moves it (actors, nodes, circuit parts and the other small symbols).
    /// </summary>
    [Serializable]
    public abstract class ConcreteLabeledElement<T> : ConcreteDiagramElement<T>, IConcreteLabeledElement where T : class, IModelElement
    {
        /// <summary>Gap in pixels between the element's bottom and its name label.</summary>
        private const float LabelGap = 2f;

        private ElementLabel nameLabel;

        protected ConcreteLabeledElement() { }

        public ConcreteLabeledElement(T item) : base(item) { }

        public ConcreteLabeledElement(T item, RectangleF bounds) : base(item, bounds) { }

        public ElementLabel NameLabel
        {
            get { return nameLabel; }
            set
            {
                nameLabel = value;
                InvalidateLayout();
            }
        }

        /// <summary>True while the name label goes with the element (it is not left on the diagram on its own).</summary>
        public bool IsLabelAttached => NameLabel != null && NameLabel.Visible && NameLabel.AnchorType != LabelAnchorType.ToDiagram;

        public virtual bool HasFixedNameCaption()
        {
            return true;
        }

        public override void InitializeLabels()
        {
            base.InitializeLabels();
            nameLabel = new ElementLabel(this, LabelAnchorType.Bottom);
        }

        /// <summary>
        /// Measures the name and puts the label under the element (where the user moved it, once
        /// moved); the stereotypes stand one a line at the label's top and the name below them,
        /// in the label's bounds.
        /// </summary>
        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            if (NameLabel == null)
                return base.CalculateLayoutInternal(drawer);
            NameLabel.Visible = IsNameDisplayed;
            int maxWidth = (int)Math.Max(Bounds.Width * 2, 100);
            NameLabel.RecalculateBounds(drawer, GetDisplayedName(), maxWidth, true, string.Empty);
            if (NameLabel.RelativePosition.IsEmpty && NameLabel.AnchorType == LabelAnchorType.Bottom)
            {
                NameLabel.RelativePosition = new PointF(0, NameLabel.Bounds.Height / 2 + LabelGap);
                NameLabel.UpdateBounds();
            }
            stereotypesBounds.Clear();
            PointF position = NameLabel.Position;
            float top = position.Y - NameLabel.Bounds.Height / 2, y = top;
            for (int i = 0; AreStereotypesDisplayed && i < Stereotypes.Count; i++)
            {
                SizeF size = drawer.MeasureStereotypeString(Style, "«" + Stereotypes[i]?.Name + "»", maxWidth);
                stereotypesBounds.Add(new RectangleF(position.X - size.Width / 2, y, size.Width, size.Height));
                y += size.Height;
            }
            NameLabel.Bounds = GarreTix.Common.Drawing.DrawingUtils.OffsetRectangle(NameLabel.Bounds, 0, y - top);
            NameBounds = NameLabel.Bounds;
            InvalidateOutlineBounds();
            return new LayoutCalculationInfo();
        }

        /// <summary>The outline takes in the stereotypes and the name that stand outside the element.</summary>
        protected override RectangleF CalculateOutlineBounds() =>
            stereotypesBounds.Concat(new[] { NameBounds }).Where(x => !x.IsEmpty).Aggregate(base.CalculateOutlineBounds(), RectangleF.Union);

        protected override void SaveLayoutData(XmlTextWriter xw)
        {
            NameLabel?.Save(xw);
            base.SaveLayoutData(xw);
        }

        protected override void LoadLayoutData(XElement elem)
        {
            NameLabel?.LoadFromXElement(elem);
            base.LoadLayoutData(elem);
        }
    }
}
