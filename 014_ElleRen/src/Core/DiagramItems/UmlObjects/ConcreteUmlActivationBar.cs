/*
 * Represents an activation bar on a sequence-diagram lifeline: a rectangle held at width 20 that
 * centres itself on its container lifeline and tracks the sequence actions attached to it. When
 * the container, the container's bounds or the bar's own bounds change, the bar re-centres, asks
 * the lifeline to update its activation bars and tells each associated action to update its
 * bounds. It adds itself to the lifeline's item list on container change and AddToParent, and
 * removes itself on RemoveFromParent and Dispose. User resizing carries the attached actions with
 * the bar and keeps them within its new bottom. Height is held at 10 or more, and preferred Y at
 * 130 or more.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using ElleRen.Core.Projecting.Styles;
using ElleRen.ProjectXml;
using System.Drawing;
using ElleRen.Core.Utils;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlActivationBar : ConcreteEntity<UmlActivationBar>, IDisposable, IUmlLifelineItem, IConcreteSequenceActionEnd
    {
        public override bool IsRotationSupported
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// AddAssociatedAction skips actions already in the list, and callers only see the list
        /// through a read-only wrapper.
        /// </summary>
        private List<ConcreteUmlSequenceAction> associatedActions = new List<ConcreteUmlSequenceAction>();
        public IEnumerable<ConcreteUmlSequenceAction> AssociatedActions
        {
            get
            {
                return associatedActions.AsReadOnly();
            }
        }

        public int AssociatedActionCount
        {
            get
            {
                return associatedActions.Count;
            }
        }

        public override string TypeName
        {
            get
            {
                return "activation-bar";
            }
        }

        public ISequenceActionEnd ActionModelItem
        {
            get
            {
                return ModelElement;
            }
        }

        /// <summary>
        /// The setter replaces any incoming width with 20, then re-centres on the lifeline unless
        /// layout is suspended.
        /// </summary>
        public override RectangleF Bounds
        {
            get
            {
                return base.Bounds;
            }
            set
            {
                base.Bounds = new RectangleF(value.X, value.Y, 20, value.Height);

                if (!LayoutSuspended)
                {
                    UpdateLocation();
                }
            }
        }

        public override RectangleF PreferredBounds
        {
            get
            {
                return preferredBounds;
            }
            set
            {
                // Preferred Y is raised to at least 130. Example: a value with Y 90 is stored with
                // Y 130. The getter returns the field directly.
                if (value.Y < 130)
                {
                    value.Y = 130;
                }
                base.PreferredBounds = value;
            }
        }

        public override bool IsComplicated
        {
            get
            {
                return true;
            }
        }

        public override bool? ShowName
        {
            get
            {
                return false;
            }
            // The name is always reported hidden, and setting it has no effect.
            set
            {
                // can't show the name for this shape. 
            }
        }

        protected ConcreteUmlActivationBar()
        {
        }

        public ConcreteUmlActivationBar(UmlActivationBar activationBar) 
            : base(activationBar)
        {
        }

        public ConcreteUmlActivationBar(UmlActivationBar activationBar, RectangleF bounds) 
            : base(activationBar, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 20, 50);
        }

        public override void SetDefaultSize()
        {
            Size = new SizeF(20, 50);
            // Preferred bounds are copied from the new default size and go through the 130 clamp
            // on Y.
            PreferredBounds = Bounds;
        }

        public override void OnContainerChanged(IConcreteDiagramElement oldContainer)
        {
            base.OnContainerChanged(oldContainer);

            // The bar joins the lifeline's item list at most once. Its model element is then
            // linked to the lifeline's model element, which the `as` cast turns into null if that
            // element is not a UmlLifeline.
            if (Container is ConcreteUmlBaseLifeline)
            {
                ConcreteUmlBaseLifeline lifeline = ((ConcreteUmlBaseLifeline)Container);

                // By some reason, lifeline may get added twice. Check if added - we don't want duplicate entries. 
                if (!(lifeline.LifelineItems.Contains(this)))
                {
                    lifeline.AddLifelineItem(this);
                }
                ModelElement.Lifeline = lifeline.ModelElement as UmlLifeline;
            }
            UpdateLocation();
        }

        void UpdateLocation()
        {
            if (LayoutSuspended)
            {
                return;
            }

            if (Container is ConcreteUmlBaseLifeline)
            {
                ConcreteUmlBaseLifeline lifeline = ((ConcreteUmlBaseLifeline)Container);

                // Centres the bar horizontally on the lifeline and keeps its Y. Example: lifeline
                // X 100 and width 40 with a bar width of 20 give X = 100 + 20 - 10 = 110.
                this.Location = new PointF(lifeline.Bounds.X + (lifeline.Bounds.Width / 2) - (Bounds.Width / 2),
                    this.Bounds.Y);

                // The lifeline is updated after the bar has moved, and the attached actions follow
                // after that.
                lifeline.UpdateActivationBars();
                foreach (var item in associatedActions)
                {
                    item.UpdateActionBounds();
                }
            }
        }

        /// <summary>
        /// Sets the field directly, skipping the width rule, re-centring and action updates done by
        /// the Bounds setter.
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
        /// No layout or text is computed; the bar is a plain rectangle with selection and hover
        /// outlines.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            if (param.IsSelected)
            {
                drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(this.Bounds));
            }

            if (param.IsHover)
            {
                drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(this.Bounds));
            }

            drawer.DrawRectangleShadow(Style, bounds);

            drawer.DrawRectangleBackground(Style, bounds);
            drawer.DrawRectangleBorder(Style, bounds);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            
        }

        public void MoveVertically(int step)
        {
            this.SetLocation(new PointF(bounds.X, bounds.Y + step));
        }

        private void SetLocation(PointF value)
        {
            // Moves both the current and the preferred bounds, then raises OnBoundsChanged with
            // the old bounds so attached actions update, and then notifies nested elements.
            RectangleF oldBounds = this.bounds;
            this.bounds.Location = value;
            this.preferredBounds.Location = value;
            OnBoundsChanged(oldBounds);

            NotifyNestedElementsAboutBoundsChange();
        }

        public override void OnBoundsChanged(RectangleF previousBounds)
        {
            base.OnBoundsChanged(previousBounds);

            foreach (var action in associatedActions)
            {
                action.UpdateActionBounds();
            }
        }

        protected override void OnContainerBoundsChanged()
        {
            base.OnContainerBoundsChanged();

            UpdateLocation();
        }

        public void EnlargeToInclude(PointF point, bool adjustConnectedLifelines = true)
        {
            ConcreteSequenceActionEndHelper.EnlargeToInclude(this, point, adjustConnectedLifelines);
        }

        public void AdjustConnectedLifelines()
        {
            ConcreteSequenceActionEndHelper.AdjustConnectedLifelines(this);
        }

        public ConcreteUmlBaseLifeline GetLifeline()
        {
            return ConcreteSequenceActionEndHelper.GetOwningLifeline(this);
        }

        public void ApplyRestrictions()
        {
            ApplyBoundsConstraints();
        }

        public void UpdateBounds()
        {
        }

        public override HashSet<IConcreteDiagramElement> GetAllChangeAffectedItems(
            HashSet<IConcreteDiagramElement> evaluatedElements)
        {
            // Attached actions are added to the affected set, so a change to the bar also covers
            // the actions drawn against it.
            HashSet<IConcreteDiagramElement> items = base.GetAllChangeAffectedItems(evaluatedElements);
            foreach (var item in associatedActions)
            {
                items.Add(item);
            }
            return items;
        }

        public override void ChangeBoundsOnUserAction(RectangleF newBounds, bool isFinalPosition)
        {
            // A user resize can't make the bar shorter than 10.
            if (newBounds.Height < 10)
            {
                newBounds.Height = 10;
            }
            float moveY = newBounds.Y - bounds.Y;
            foreach (var action in associatedActions.Distinct())
            {
                RectangleF actionBounds = action.Bounds;
                // Each action keeps the offset from its top to its start point while shifting by
                // the bar's vertical move. Example: the bar moves from Y 100 to 130, so moveY is
                // 30. An action at Y 150 with start Y 160 has an offset of 10 and moves to Y 180.
                // With a new bar bottom of 185, 180 + 10 > 185, so Y becomes 175.
                float fromStartLength = action.StartPoint.Y - actionBounds.Y;
                actionBounds.Y += moveY;
                if (actionBounds.Y + fromStartLength > newBounds.Bottom)
                {
                    actionBounds.Y = newBounds.Bottom - fromStartLength;
                }
                if (action.StartPoint.Y != action.EndPoint.Y) // dont adjust self call lines. 
                {
                    // When the old end point falls below the new bar bottom, the action's height
                    // is cut so it ends at that bottom.
                    if (action.EndPoint.Y > newBounds.Bottom)
                    {
                        actionBounds.Height = newBounds.Bottom - actionBounds.Y;
                    }
                }
                action.Bounds = actionBounds;
            }
            // The bar's own bounds are set last, through the setter that enforces width 20 and
            // re-centres.
            Bounds = newBounds;
        }

        public void RemoveAssociatedAction(ConcreteUmlSequenceAction action)
        {
            associatedActions.Remove(action);
        }

        public void AddAssociatedAction(ConcreteUmlSequenceAction action)
        {
            if (!associatedActions.Contains(action))
            {
                associatedActions.Add(action);
            }
        }

        public override void ApplyBoundsConstraints()
        {
            base.ApplyBoundsConstraints();

            // Height is held at 10 or more after the base constraints run.
            if (bounds.Height < 10)
            {
                bounds.Height = 10;
            }
        }
    }
}
