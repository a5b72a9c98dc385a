/*
 * Activation bar of a sequence diagram: a bar 20 wide that lives in a lifeline and, when inside a
 * ConcreteUmlLifeline, is kept centred on it horizontally. Setting Bounds or changing container
 * recentres the bar, asks the lifeline to update its activation bars and has each associated
 * sequence action recompute its bounds. The bar adds itself to the lifeline's item list when its
 * container changes or it is added to its parent. It takes itself off that list when it is removed
 * from its parent or disposed. Nothing beyond the base data is saved or loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ElleRen.Commands;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Strings;
using ElleRen.Utils;
using ElleRen.Visualisation;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UmlObjects {
    [Serializable]
    public class ConcreteUmlActivationBar : ConcreteEntity, IDisposable, IUmlLifelineItem {

        /// <summary>
        /// Sequence actions whose bounds are recomputed each time the bar is relocated.
        /// </summary>
        private List<ConcreteUmlSequenceAction> associatedActions = new List<ConcreteUmlSequenceAction>();
        public List<ConcreteUmlSequenceAction> AssociatedActions {
            get { return associatedActions; }
            set { associatedActions = value; }
        }

        public override string TypeName {
            get {
                return "activation-bar";
            }
        }

        public override RectangleF Bounds {
            get {
                return base.Bounds;
            }
            set {
                // Whatever width is given, the stored width is 20; the bar is then relocated.
                base.Bounds = new RectangleF(value.X, value.Y, 20f, value.Height);

                UpdateLocation();
            }
        }



        public override RectangleF PreferedBounds {
            get {
                return preferedBounds;
            }
            set {
                // The top is clamped to at least 130, so a preferred top of 80 becomes 130.
                if (value.Y < 130) {
                    value.Y = 130;
                }

                base.PreferedBounds = value;
            }
        }

        public override bool AllowContainerChange {
            get {
                return false;
            }
        }

        public override Type AllowedContainer {
            get {
                return typeof(UmlLifeline);
            }
        }

        protected ConcreteUmlActivationBar() : base() { }

        public ConcreteUmlActivationBar(UmlActivationBar activationBar)
            : base(activationBar) {
        }

        public ConcreteUmlActivationBar(UmlActivationBar activationBar, RectangleF bounds)
            : base(activationBar, bounds) {
        }

        public override void SetDefaultSize() {
            // Sets the size to 20 by 50; copying Bounds into PreferedBounds then applies the 130
            // minimum to the preferred top.
            this.Size = new SizeF(20f, 50f);
            this.PreferedBounds = this.Bounds;
        }

        protected override void OnContainerChanged() {
            base.OnContainerChanged();
            if (this.Container is ConcreteUmlLifeline) {
                ConcreteUmlLifeline Lifeline = (ConcreteUmlLifeline)this.Container;
                // This check keeps the bar from being listed twice in the same lifeline.
                if (!Lifeline.LifelineItems.Contains(this)) {
                    Lifeline.AddLifelineItem(this);
                }
            }

            UpdateLocation();
        }

        /// <summary>
        /// Does nothing unless the container is a ConcreteUmlLifeline.
        /// </summary>
        private void UpdateLocation() {
            if (this.Container is ConcreteUmlLifeline) {
                ConcreteUmlLifeline Lifeline = (ConcreteUmlLifeline)this.Container;
                // Example: a lifeline at X 100 with width 120 and a bar of width 20 give X = 100 +
                // 60 - 10 = 150; Y is kept.
                this.Location = new PointF(Lifeline.Bounds.X + (Lifeline.Bounds.Width / 2) -
                    (this.Bounds.Width / 2), this.Bounds.Y);
                Lifeline.UpdateActivationBars();

                foreach (ConcreteUmlSequenceAction action in associatedActions) {
                    action.UpdateBounds();
                }

                
            }
        }

        public void SetBounds(RectangleF bounds) {
            // Writes the bounds field directly, so neither the fixed width of 20 nor the
            // relocation is applied, and no action is updated.
            this.bounds = bounds;
        }


        public void Dispose() {
            if (this.Container is ConcreteUmlLifeline) {
                ConcreteUmlLifeline Lifeline = (ConcreteUmlLifeline)this.Container;
                Lifeline.RemoveLifelineItem(this);
            }
        }

        public override void AddToParent() {
            base.AddToParent();
            // A non-null container must be a ConcreteUmlLifeline, or the cast throws.
            if (Container != null) {
                ((ConcreteUmlLifeline)Container).AddLifelineItem(this);
            }
        }

        public override void RemoveFromParent() {
            base.RemoveFromParent();
            // A non-null container must be a ConcreteUmlLifeline, or the cast throws.
            if (Container != null) {
                ((ConcreteUmlLifeline)Container).RemoveLifelineItem(this);
            }
        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param) {
            // Selection and hover outlines are drawn first, then the shadow, background and border
            // over the bar's bounds.
            if (param.IsSelected) {
                drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(this.Bounds));
            }
            if (param.IsHover) {
                drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(this.Bounds));
            }
            drawer.DrawRectangleShadow(this, Style, bounds);
            drawer.DrawRectangleBackground(Style, bounds);
            drawer.DrawRectangleBorder(Style, bounds);
        }

        protected override void SaveDetails(XmlTextWriter xw) {
        }

        protected override void SetDetailsFromXElement(XElement elem) {
        }

        protected override void LoadItemDetails(XElement elem) {
        }
    }
}
