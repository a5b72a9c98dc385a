/*
 * Represents a coregion on a lifeline, drawn as a pair of square brackets at its top and bottom
 * edges. Inside a lifeline, its horizontal placement is recomputed from that lifeline whenever
 * Bounds is set, the container changes or bounds constraints are applied. Each associated action
 * is then told to refresh its bounds. OnContainerChanged, AddToParent, RemoveFromParent and
 * Dispose add and remove its lifeline membership. Hit testing treats only the two bracket bands as
 * the element itself, while the full rectangle counts as background.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Resources;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.Uml
{
    [Serializable]
    public class ConcreteUmlSequenceCoregion : ConcreteEntity<UmlSequenceCoregion>, IDisposable, IUmlLifelineItem
    {
        #region Fields

        /// <summary>
        /// Actions tied to this coregion. The list is created in InitializeLists and walked by
        /// UpdateLocation after every realignment.
        /// </summary>
        NotifyingList<ConcreteUmlSequenceAction> associatedActions;
        #endregion

        #region Properties

        public System.Collections.Generic.IList<ConcreteUmlSequenceAction> AssociatedActions => this.associatedActions.AsReadOnly();

        public override Boolean IsRotationSupported => false;

        public override Boolean? OverridenShowName => false;

        public override RectangleF Bounds
        {
            get
            {
                return base.Bounds;
            }
            // Setting Bounds realigns the coregion horizontally inside a lifeline, overriding the
            // X given while keeping Y.
            set
            {
                base.Bounds = value;
                this.UpdateLocation();
            }
        }

        #endregion

        #region Constructors

        protected ConcreteUmlSequenceCoregion() { }

        public ConcreteUmlSequenceCoregion(UmlSequenceCoregion item)
            : base(item)
        {
        }

        #endregion Constructors

        #region Methods

        public override void InitializeLists()
        {
            base.InitializeLists();
            this.associatedActions = new NotifyingList<ConcreteUmlSequenceAction>(this, "associatedActions");
        }

        public override RectangleF GetDefaultBounds() => new RectangleF(0, 0, 30, 80);

        #endregion

        public override void OnContainerChanged(IConcreteDiagramElement oldContainer)
        {
            base.OnContainerChanged(oldContainer);
            // Registers only if the lifeline does not already list this item, so repeated
            // container changes add no duplicates.
            if (Container is ConcreteUmlBaseLifeline && !((ConcreteUmlBaseLifeline)Container).LifelineItems.Contains(this)) {
                ((ConcreteUmlBaseLifeline)Container).AddLifelineItem(this);
            }
            this.UpdateLocation();
        }

        protected override void OnContainerBoundsChanged()
        {
            base.OnContainerBoundsChanged();
            // Relies on Container being set, since it is read without a null check.
            UpdateLocationByContainer(Container.Location);
        }

        /// <summary>
        /// Centres the coregion on the lifeline. A lifeline at X 100 with width 60 and a coregion
        /// width of 30 give X = 100 + 30 - 15 = 115. Y stays as it was, and associated actions are
        /// refreshed afterwards.
        /// </summary>
        private void UpdateLocation()
        {
            if (Container is ConcreteUmlBaseLifeline lifeline) {
                Location = new PointF(lifeline.Bounds.X + lifeline.Bounds.Width / 2 - Width / 2, Bounds.Y);

                foreach(ConcreteUmlSequenceAction associatedAction in this.associatedActions) {
                    associatedAction.UpdateActionBounds();
                }
            }
        }

        /// <summary>
        /// Sets the bounds and the preferred bounds without a new layout; this differs from the
        /// Bounds setter, which never calls it.
        /// </summary>
        public void SetBounds(RectangleF bounds)
        {
            // Unlike the Bounds setter, this does not call UpdateLocation, so the X given is kept
            // and associated actions are not refreshed.
            SetBoundsWithoutRecalculation(bounds, true);
        }

        public void Dispose()
        {
            if (Container is ConcreteUmlBaseLifeline) {
                ((ConcreteUmlBaseLifeline)Container).RemoveLifelineItem(this);
            }
        }

        public override void AddToParent()
        {
            base.AddToParent();
            if (Container is ConcreteUmlBaseLifeline) {
                ((ConcreteUmlBaseLifeline)Container).AddLifelineItem(this);
            }
        }

        public override void RemoveFromParent()
        {
            base.RemoveFromParent();
            if (Container is ConcreteUmlBaseLifeline) {
                ((ConcreteUmlBaseLifeline)Container).RemoveLifelineItem(this);
            }
        }

        /// <summary>
        /// Draws two open brackets with 10-unit legs: the top one opens downward and the bottom one
        /// upward. Both use the border pen of the style resolved through the drawing parameters,
        /// and nothing is drawn between them.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            var bounds = Bounds;
            var upperPoints = new PointF[]{
                new PointF(bounds.X, bounds.Y + 10),
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Right, bounds.Y + 10)
            };
            var lowerPoints = new PointF[]{
                new PointF(bounds.X, bounds.Bottom - 10),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.Right, bounds.Bottom - 10)
            };
            drawer.DrawLines(style.Border.BorderPen, upperPoints);
            drawer.DrawLines(style.Border.BorderPen, lowerPoints);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
        {
            var bounds = Bounds;
            var upperPoints = new PointF[]{
                new PointF(bounds.X, bounds.Y + 10),
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right, bounds.Y),
                new PointF(bounds.Right, bounds.Y + 10)
            };
            var lowerPoints = new PointF[]{
                new PointF(bounds.X, bounds.Bottom - 10),
                new PointF(bounds.X, bounds.Bottom),
                new PointF(bounds.Right, bounds.Bottom),
                new PointF(bounds.Right, bounds.Bottom - 10)
            };
            // StartFigure before each bracket keeps them as separate figures, so the path does not
            // join the end of the top bracket to the start of the bottom one.
            var result = new System.Drawing.Drawing2D.GraphicsPath();
            result.StartFigure();
            result.AddLines(upperPoints);
            result.StartFigure();
            result.AddLines(lowerPoints);
            return result;
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            
        }

        /// <summary>
        /// Forces the width to 30 and then recentres, since the centring formula uses the
        /// coregion's own width.
        /// </summary>
        public override void ApplyBoundsConstraints()
        {
            SetBoundsWithoutRecalculation(width: 30);
            this.UpdateLocation();
        }

        /// <summary>
        /// A point inside the rectangle hits only within 10 units of the top or bottom edge. For Y
        /// 50 and height 80, points at Y 55 or Y 125 hit, while a point at Y 90, 40 from each edge,
        /// does not.
        /// </summary>
        protected override Boolean ContainsPointInternal(Point point, Boolean ignoreLabels)
        {
            var bounds = this.Bounds;
            if (bounds.Contains(point)) {
                if (point.Y - bounds.Y <= 10) {
                    return true;
                }
                if (bounds.Bottom - point.Y <= 10) {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// The whole rectangle, including the empty middle, counts as background, unlike the
        /// bracket-only test above.
        /// </summary>
        protected override Boolean ContainsPointOnBackgroundInternal(Point point)
        {
            return Bounds.Contains(point);
        }
    }
}
