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
    /// Draws a UML node as a box with a 15-unit deep 3D rim: a top face and a right side face
    /// around a front rectangle.
    /// </summary>
    [Serializable]
    public class ConcreteUmlNode : ConcreteEntity
    {
        protected ConcreteUmlNode() { }
        public ConcreteUmlNode( UmlNode umlNode ) : base( umlNode ) { }
        public ConcreteUmlNode( UmlNode umlNode, RectangleF bounds ) : base( umlNode, bounds ) { }

        public override void Draw( DiagramDrawer drawer, DrawingParameters param )
        {
            // The layout is recalculated when it was invalidated or when the layout hash changed
            // since it was last computed.
            if( LayoutInvalidated || cachedLayoutHash != GetLayoutHash() )
                CalculateLayout( drawer );

            // The right side face runs from the front rectangle's top-right corner up to the
            // bounds' top-right corner and down to 15 units above the bottom.
            PointF[] sidePoly = new PointF[] { 
                new PointF( Bounds.Right - 15, Bounds.Y + 15 ), new PointF( Bounds.Right, Bounds.Y ),
                new PointF( Bounds.Right, Bounds.Bottom - 15 ), new PointF( Bounds.Right - 15, Bounds.Bottom ),
                new PointF( Bounds.Right - 15, Bounds.Y + 15 ) };

            PointF[] topPoly = new PointF[] { 
                new PointF( Bounds.Left, Bounds.Y + 15 ), new PointF( Bounds.Right - 15, Bounds.Y + 15 ),
                new PointF( Bounds.Right, Bounds.Y ), new PointF( Bounds.Left + 15, Bounds.Y ),
                new PointF( Bounds.Left, Bounds.Y + 15 ) };

            // The outline of the whole shape, with the top-left and bottom-right corners cut off
            // by the 15-unit rim; selection, hover, shadow and border all follow it.
            PointF[] mainPoly = new PointF[] {
                new PointF( Bounds.Left, Bounds.Y + 15 ), new PointF( Bounds.Left + 15, Bounds.Y ),
                new PointF( Bounds.Right, Bounds.Y ), new PointF( Bounds.Right, Bounds.Bottom - 15 ),
                new PointF( Bounds.Right - 15, Bounds.Bottom ), new PointF( Bounds.Left, Bounds.Bottom ),
                new PointF( Bounds.Left, Bounds.Y + 15 ) };

            if( param.IsSelected )
                drawer.DrawPolygon( drawer.SelectionPen, mainPoly );

            if( param.IsHover )
                drawer.DrawPolygon( drawer.HoverPen, mainPoly );

            // The shadow goes first so the faces painted after it cover it.
            drawer.DrawPolygonShadow( this, Style, mainPoly, bounds );
            drawer.DrawPolygonBackground( Style, sidePoly, new Rectangle( (int)Bounds.Right - 15, (int)Bounds.Y, 15, (int)Bounds.Height ) );
            drawer.DrawPolygon( Style.BorderPen, sidePoly );
            drawer.DrawPolygonBackground( Style, topPoly, new Rectangle( (int)Bounds.X, (int)Bounds.Y, (int)Bounds.Width, 15 ) );
            drawer.DrawPolygon( Style.BorderPen, topPoly );

            // The front face is the bounds minus the rim. For bounds (0,0,100,60) it is
            // (0,15,85,45).
            RectangleF mainRect = new RectangleF( Bounds.Left, Bounds.Top + 15, Bounds.Width - 15, Bounds.Height - 15 );
            drawer.DrawRectangleBackground( Style, mainRect );
            drawer.DrawRectangle( Style.BorderPen, mainRect );

            DrawStereotypes( drawer, param );
            DrawName( drawer, param );
            // The outer border is drawn last so it stays on top of the face fills and the text.
            drawer.DrawPolygonBorder( Style, mainPoly, bounds );
        }

        private void CalculateLayout( DiagramDrawer drawer )
        {
            // The name and stereotypes are laid out from the top, using 20 as the offset.
            CalculateStandardTopLayout( drawer, 20 );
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

    /// <summary>
    /// The initial state is drawn as a filled circle in the border colour, with a default size of
    /// 25 by 25.
    /// </summary>
    [Serializable]
    public class ConcreteUmlInitialState : ConcreteEntity
    {
        protected ConcreteUmlInitialState() { }
        public ConcreteUmlInitialState( UmlInitialState umlInitialState ) : base( umlInitialState ) { }
        public ConcreteUmlInitialState( UmlInitialState umlInitialState, RectangleF bounds ) : base( umlInitialState, bounds ) { }

        protected override RectangleF GetDefaultBounds()
        {
            return new RectangleF( 0, 0, 25, 25 );
        }

        public override void Draw( DiagramDrawer drawer, DrawingParameters param )
        {
            if( param.IsSelected )
                drawer.DrawEllipse( drawer.SelectionPen, Rectangle.Round(Bounds) );

            if( param.IsHover )
                drawer.DrawEllipse( drawer.HoverPen, Rectangle.Round( Bounds ) );

            // The shadow is drawn only for the classic shadow type; other shadow types draw
            // nothing here.
            if( Style.ShadowVisible && Style.ShadowType == Utils.ShadowType.Classic )
                drawer.FillEllipse( Style.ShadowBrush, DrawingUtils.OffsetRectangle( Rectangle.Truncate( Bounds ), 5 ) );

            drawer.FillEllipse( new SolidBrush( Style.BorderColor ), Rectangle.Round( Bounds ) );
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

        /// <summary>
        /// Border points lie on a circle of radius Width / 2, so connections meet the round outline
        /// and not the bounding box.
        /// </summary>
        public override Point GetPointOnBorder( double perimeterPosition )
        {
            PointF center = DrawingUtils.GetCenterOfRectangle( this.bounds );
            double angle = this.GetAngleFromPerimeterPosition( perimeterPosition );

            return Point.Round( DrawingUtils.GetPointOnCircle( center, bounds.Width / 2, (float)angle ) );
        }
    }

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
