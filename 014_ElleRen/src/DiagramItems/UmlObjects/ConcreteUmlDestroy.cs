using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Commands;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using ElleRen.Utils;
using System.Xml;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// A destruction mark (an X) that belongs to a lifeline. It stays centred on the lifeline and
    /// keeps its lifeline and actions in sync when it moves.
    /// </summary>
    [Serializable]
    public class ConcreteUmlDestroy : ConcreteEntity, IDisposable, IUmlLifelineItem
    {
        protected ConcreteUmlDestroy() { }
        public ConcreteUmlDestroy( UmlDestroy item )
            : base( item )
        {

        }

        private List<ConcreteUmlSequenceAction> associatedActions = new List<ConcreteUmlSequenceAction>();

        public List<ConcreteUmlSequenceAction> AssociatedActions
        {
            get { return associatedActions; }
            set { associatedActions = value; }
        }

        protected override RectangleF GetDefaultBounds()
        {
            return new RectangleF( 0, 0, 40, 40 );
        }

        /// <summary>
        /// The size is always forced to 40 by 40, whatever the caller passes. Only X and Y are
        /// taken from the value.
        /// </summary>
        public override RectangleF Bounds
        {
            get { return base.Bounds; }
            set
            {
                base.Bounds = new RectangleF( value.X, value.Y, 40, 40 );

                // This must run after the base setter, because centring reads the new Bounds.Y and
                // Bounds.Width.
                UpdateLocation();
            }
        }

        protected override void OnContainerChanged()
        {
            base.OnContainerChanged();

            if( Container is ConcreteUmlLifeline )
            {
                ConcreteUmlLifeline lifeline = (ConcreteUmlLifeline)Container;

                // The Contains check stops the mark being registered twice when the container is
                // set more than once.
                if( lifeline.LifelineItems.Contains( this ) == false )
                    lifeline.AddLifelineItem( this );
            }

            UpdateLocation();
        }

        private void UpdateLocation()
        {
            if( Container is ConcreteUmlLifeline )
            {
                ConcreteUmlLifeline lifeline = (ConcreteUmlLifeline)Container;

                // Only X is moved, to centre on the lifeline. Y stays where the user put it. For a
                // lifeline at X=100 with Width 80, X becomes 100+40-20=120.
                Location = new PointF( lifeline.Bounds.X + lifeline.Bounds.Width / 2 - Bounds.Width / 2, Bounds.Y );

                // Activation bars and the attached actions depend on this position, so they are
                // refreshed after every move.
                lifeline.UpdateActivationBars();

                foreach( ConcreteUmlSequenceAction action in associatedActions )
                    action.UpdateBounds();
            }
        }

        /// <summary>
        /// Sets the bounds field directly. This skips the 40 by 40 clamp and the re-centring that
        /// the Bounds setter does.
        /// </summary>
        public void SetBounds( RectangleF bounds )
        {
            this.bounds = bounds;
        }

        public void Dispose()
        {
            if( Container is ConcreteUmlLifeline )
            {
                ConcreteUmlLifeline lifeline = (ConcreteUmlLifeline)Container;
                lifeline.RemoveLifelineItem( this );
            }
        }

        /// <summary>
        /// Once placed, the mark cannot be moved to another container; UmlLifeline is the only
        /// container allowed.
        /// </summary>
        public override bool AllowContainerChange
        {
            get { return false; }
        }

        public override Type AllowedContainer
        {
            get { return typeof( UmlLifeline ); }
        }

        public override void AddToParent()
        {
            base.AddToParent();

            // The cast assumes any container is a ConcreteUmlLifeline, which AllowedContainer
            // requires.
            if( Container != null )
                ( (ConcreteUmlLifeline)Container ).AddLifelineItem( this );
        }

        public override void RemoveFromParent()
        {
            base.RemoveFromParent();

            if( Container != null )
                ( (ConcreteUmlLifeline)Container ).RemoveLifelineItem( this );
        }
        public override void Draw( DiagramDrawer drawer, DrawingParameters param )
        {
            if( param.IsSelected )
            {
                drawer.DrawLine( drawer.SelectionPen, this.Bounds.X, this.Bounds.Y, this.Bounds.Right, this.Bounds.Bottom );
                drawer.DrawLine( drawer.SelectionPen, this.Bounds.X, this.Bounds.Bottom, this.Bounds.Right, this.Bounds.Y );
            }

            if( param.IsHover )
            {
                drawer.DrawLine( drawer.HoverPen, this.Bounds.X, this.Bounds.Y, this.Bounds.Right, this.Bounds.Bottom );
                drawer.DrawLine( drawer.HoverPen, this.Bounds.X, this.Bounds.Bottom, this.Bounds.Right, this.Bounds.Y );
            }

            // A 2-pixel pen is created for each draw and disposed in finally, so the GDI handle is
            // released even if drawing throws.
            Pen pen = new Pen( this.Style.BorderColor, 2 );
            try
            {
                drawer.DrawLine( pen, this.Bounds.X, this.Bounds.Y, this.Bounds.Right, this.Bounds.Bottom );
                drawer.DrawLine( pen, this.Bounds.X, this.Bounds.Bottom, this.Bounds.Right, this.Bounds.Y );
            }
            finally
            {
                if( pen != null )
                    pen.Dispose();
            }
        }

        protected override void SaveDetails( XmlTextWriter xw )
        {

        }

        protected override void SetDetailsFromXElement( System.Xml.Linq.XElement elem )
        {

        }

        protected override void LoadItemDetails( System.Xml.Linq.XElement elem )
        {
        }
    }
}
