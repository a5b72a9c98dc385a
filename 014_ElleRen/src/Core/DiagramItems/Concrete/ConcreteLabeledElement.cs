using System;
using System.Drawing;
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
        /// moved); the name's bounds are the label's.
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
            NameBounds = NameLabel.Bounds;
            return new LayoutCalculationInfo();
        }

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
