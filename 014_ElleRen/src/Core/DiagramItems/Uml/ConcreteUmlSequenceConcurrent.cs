/*
 * Represents a concurrent marker on a lifeline, drawn as a dashed, open four-point outline. When
 * its container is a ConcreteUmlBaseLifeline, the horizontal position is recomputed from that
 * lifeline whenever Bounds is set, the container changes or bounds constraints are applied.
 * UpdateLocation does that work and then asks each associated action to refresh its own bounds.
 * OnContainerChanged, AddToParent, RemoveFromParent and Dispose keep the lifeline's item list in
 * step with this marker. InitializeLists must run before UpdateLocation reaches its loop, because
 * that loop walks the list InitializeLists creates.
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
    public class ConcreteUmlSequenceConcurrent : ConcreteEntity<UmlSequenceConcurrent>, IDisposable, IUmlLifelineItem
    {
        #region Fields

        /// <summary>
        /// Actions tied to this marker. The list is created in InitializeLists rather than in a
        /// constructor, so it is null until that call.
        /// </summary>
        private NotifyingList<ConcreteUmlSequenceAction> associatedActions;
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
            // Writing Bounds stores the value and then realigns. Inside a lifeline, any X given
            // here is replaced by the lifeline's centre line, while Y is kept.
            set
            {
                base.Bounds = value;
                this.UpdateLocation();
            }
        }

        #endregion

        #region Constructors

        protected ConcreteUmlSequenceConcurrent() { }

        public ConcreteUmlSequenceConcurrent(UmlSequenceConcurrent item)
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

        /// <summary>
        /// The default size is 30 wide by 80 high, and ApplyBoundsConstraints later forces the same
        /// 30 width.
        /// </summary>
        public override RectangleF GetDefaultBounds() => new RectangleF(0, 0, 30, 80);

        #endregion

        public override void OnContainerChanged(IConcreteDiagramElement oldContainer)
        {
            base.OnContainerChanged(oldContainer);
            // The Contains check stops the item being registered twice when the lifeline already
            // lists it. Realignment runs for any container, but UpdateLocation acts only on
            // lifelines.
            if (Container is ConcreteUmlBaseLifeline && !((ConcreteUmlBaseLifeline)Container).LifelineItems.Contains(this)) {
                ((ConcreteUmlBaseLifeline)Container).AddLifelineItem(this);
            }
            this.UpdateLocation();
        }

        protected override void OnContainerBoundsChanged()
        {
            base.OnContainerBoundsChanged();
            // Container is read here without a null check, so this relies on a container being
            // present whenever this notification arrives.
            UpdateLocationByContainer(Container.Location);
        }

        /// <summary>
        /// Puts the left edge on the lifeline's centre line, so the shape extends to the right of
        /// it. For example, a lifeline at X 100 with width 60 gives X 130, with Y unchanged.
        /// Associated actions are refreshed after the move, in list order.
        /// </summary>
        private void UpdateLocation()
        {
            if (Container is ConcreteUmlBaseLifeline lifeline) {
                Location = new PointF(lifeline.Bounds.X + lifeline.Bounds.Width / 2, Bounds.Y);
                foreach(ConcreteUmlSequenceAction associatedAction in this.associatedActions) {
                    associatedAction.UpdateActionBounds();
                }
            }
        }

        /// <summary>
        /// Only unregisters from a lifeline container; other containers get no cleanup here.
        /// </summary>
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
        /// Traces top-left, the right edge 20 below the top, the right edge 20 above the bottom,
        /// then bottom-left. With bounds X 130, Y 50, 30 by 80 the points are (130,50), (160,70),
        /// (160,110), (130,130). With heights under 40 the middle segment runs upward.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var bounds = Bounds;
            var points = new PointF[]{
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right, bounds.Y + 20),
                new PointF(bounds.Right, bounds.Bottom - 20),
                new PointF(bounds.X, bounds.Bottom)
            };
            Pen borderPen;
            // The pen gets a 10-on, 10-off custom dash, passed with the border width through
            // DrawingUtils.FixDashPattern, and the using block disposes it after drawing.
            using (borderPen = new Pen(Style.Border.BorderColor, Style.Border.BorderWidth))  {
                borderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                borderPen.DashPattern = DrawingUtils.FixDashPattern(Style.Border.BorderWidth, new float[] { 10, 10 });
                drawer.DrawLines(borderPen, points);
            }
        }


        /// <summary>
        /// Uses the same four points as DrawElement, but as an open, undashed path, so the two must
        /// change together to keep outline and drawing matched.
        /// </summary>
        protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
        {
            var bounds = Bounds;
            var points = new PointF[]{
                new PointF(bounds.X, bounds.Y),
                new PointF(bounds.Right, bounds.Y + 20),
                new PointF(bounds.Right, bounds.Bottom - 20),
                new PointF(bounds.X, bounds.Bottom)
            };
            var result = new System.Drawing.Drawing2D.GraphicsPath();
            result.AddLines(points);
            return result;
        }

        /// <summary>
        /// Writes no element-specific details, and the two loading methods below likewise read
        /// none.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw)
        {
            
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            
        }

        /// <summary>
        /// Fixes the width at 30, then realigns to the lifeline and refreshes the associated
        /// actions.
        /// </summary>
        public override void ApplyBoundsConstraints()
        {
            SetBoundsWithoutRecalculation(width: 30);
            this.UpdateLocation();
        }
    }
}
