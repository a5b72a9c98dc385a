/*
 * Models a UML sequence coregion as a fixed-width box on a lifeline, of which only a 10-unit
 * bracket at the top and at the bottom is drawn or hit-tested. Setting Bounds, changing container
 * or applying constraints all end in UpdateLocation. That method re-centers the box on the
 * enclosing ConcreteUmlBaseLifeline, keeping Y, and then refreshes the lifeline's activation bars
 * and each associated action. The lifeline's item list is kept in step through container changes,
 * AddToParent, RemoveFromParent and Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.ProjectXml;
using ElleRen.Core.Utils;
using AODL.Document.Content.Text;
using ElleRen.Projecting.Headers;
using AODL.Document.BaseImplementation;
using System.Windows.Forms;
using AODL.Document.AODLExceptions;
using ElleRen.Properties;
using System.Xml.Linq;
using System.Drawing.Drawing2D;
using ElleRen.Core.Utils.Math;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting.NodeRepository;
using ElleRen.ProjectXml.Linq;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	[Serializable]
	public class ConcreteUmlSequenceCoregion : ConcreteEntity<UmlSequenceCoregion>, IDisposable, IUmlLifelineItem
	{
        /// <summary>
        /// Actions whose bounds depend on this coregion; UpdateLocation calls UpdateBounds on each
        /// of them after every re-centering.
        /// </summary>
        private List<ConcreteUmlSequenceAction> associatedActions = new List<ConcreteUmlSequenceAction>();
        
        
        public List<ConcreteUmlSequenceAction> AssociatedActions
        {
            get { return associatedActions; }
            set { associatedActions = value; }
        }

        public override bool IsRotationSupported
        {
            get { return false; }
        }

        /// <summary>
        /// The name is never shown, and the setter discards any value.
        /// </summary>
        public override bool? ShowName
        {
            get { return false; }
            set { }
        }
        /// <summary>
        /// Every assignment re-centers, so on a lifeline the X of the new bounds is replaced by the
        /// centered position.
        /// </summary>
        public override RectangleF Bounds
        {
            get
            {
                return base.Bounds;
            }
            set
            {
                base.Bounds = value;
                UpdateLocation();
            }
        }

		protected ConcreteUmlSequenceCoregion()
			: base()
		{ }

        public ConcreteUmlSequenceCoregion(UmlSequenceCoregion item)
            : base(item)
        { }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 30, 80);
        }

        /// <summary>
        /// Adds itself to a new lifeline only if not already listed, so repeated container changes
        /// add no duplicates.
        /// </summary>
        protected override void OnContainerChanged(IConcreteDiagramElement oldContainer)
        {
            base.OnContainerChanged(oldContainer);

            if (Container is ConcreteUmlBaseLifeline)
            {
                ConcreteUmlBaseLifeline lifeline = (ConcreteUmlBaseLifeline)Container;
                if (!lifeline.LifelineItems.Contains(this))
                {
                    lifeline.AddLifelineItem(this);
                }
            }

            UpdateLocation();
        }

        protected override void OnContainerBoundsChanged()
        {
            base.OnContainerBoundsChanged();

            UpdateLocationByContainer(Container.Location);
        }

        /// <summary>
        /// X = lifeline.X + lifeline.Width/2 - Width/2. For example, a lifeline at X 100 with width
        /// 60 and a 30-wide coregion give 100 + 30 - 15 = 115. Does nothing if the container is not
        /// a lifeline.
        /// </summary>
        private void UpdateLocation()
        {
            if (Container is ConcreteUmlBaseLifeline)
            {
                ConcreteUmlBaseLifeline lifeline = (ConcreteUmlBaseLifeline)Container;
                Location = new PointF(lifeline.Bounds.X + lifeline.Bounds.Width / 2 - bounds.Width / 2, Bounds.Y);

                // Activation bars and attached actions are refreshed after the move so they use
                // the new position.
                lifeline.UpdateActivationBars();
                foreach (ConcreteUmlSequenceAction association in associatedActions)
                {
                    association.UpdateBounds();
                }
            }
        }

        /// <summary>
        /// Writes the field directly, bypassing the Bounds setter, so no re-centering or refresh
        /// happens.
        /// </summary>
        public void SetBounds(RectangleF bounds)
        {
            this.bounds = bounds;
        }

        public void Dispose()
        {
            if (Container is ConcreteUmlBaseLifeline)
            {
                ((ConcreteUmlBaseLifeline)Container).RemoveLifelineItem(this);
            }
        }

        /// <summary>
        /// Unlike OnContainerChanged, this adds to the lifeline without a Contains check.
        /// </summary>
        public override void AddToParent()
        {
            base.AddToParent();

            if (Container is ConcreteUmlBaseLifeline)
            {
                ((ConcreteUmlBaseLifeline)Container).AddLifelineItem(this);
            }
        }

        public override void RemoveFromParent()
        {
            base.RemoveFromParent();

            if (Container is ConcreteUmlBaseLifeline)
            {
                ((ConcreteUmlBaseLifeline)Container).RemoveLifelineItem(this);
            }
        }

        /// <summary>
        /// Two three-segment brackets with 10-unit legs. For bounds (0, 0, 30, 80) the upper one
        /// runs (0,10), (0,0), (30,0), (30,10) and the lower one (0,70), (0,80), (30,80), (30,70).
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            PointF[] upperBranch = new PointF[] { new PointF(bounds.X, bounds.Y + 10),
                                                  new PointF(bounds.X, bounds.Y), 
                                                  new PointF(bounds.Right, bounds.Y),
                                                  new PointF(bounds.Right, bounds.Y + 10)};

            PointF[] lowerBranch = new PointF[] { new PointF(bounds.X, bounds.Bottom - 10),
                                                  new PointF(bounds.X, bounds.Bottom), 
                                                  new PointF(bounds.Right, bounds.Bottom),
                                                  new PointF(bounds.Right, bounds.Bottom - 10)};

            // Selection and hover strokes come first so the border pen is drawn on top of them.
            if (param.IsSelected)
            {
                drawer.DrawLines(drawer.SelectionPen, upperBranch);
                drawer.DrawLines(drawer.SelectionPen, lowerBranch);
            }

            if (param.IsHover)
            {
                drawer.DrawLines(drawer.HoverPen, upperBranch);
                drawer.DrawLines(drawer.HoverPen, lowerBranch);
            }

            drawer.DrawLines(Style.Border.BorderPen, upperBranch);
            drawer.DrawLines(Style.Border.BorderPen, lowerBranch);
        }

        /// <summary>
        /// No details of its own are written or read; all three persistence hooks are empty.
        /// </summary>
        protected override void SaveDetails(SimXmlWriter sxw)
        {
        }

        protected override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        protected override void LoadItemDetails(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        /// <summary>
        /// Width is forced back to 30 while height stays free, then the box is re-centered on the
        /// lifeline axis.
        /// </summary>
        public override void ApplyBoundsConstraints()
        {
            bounds.Width = 30;
            UpdateLocation();
        }

        /// <summary>
        /// Only the bracket bands count as hits. With Y 0 and height 80, points at Y 5 or Y 75 hit,
        /// while Y 40 does not.
        /// </summary>
        public override bool ContainsPoint(System.Drawing.Point point, bool ignoreLabels)
        {
            if (bounds.Contains(point))
            {
                if (point.Y - bounds.Y <= 10)
                    return true;

                if (bounds.Bottom - point.Y <= 10)
                    return true;

                return false;
            }
            return false;
        }

        public override bool ContainsPointOnBackground(Point point)
        {
            return Bounds.Contains(point);
        }
    }
}
