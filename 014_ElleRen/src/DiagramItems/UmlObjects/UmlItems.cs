/*
 * Defines the drawn shapes for UML nodes and initial states. The generic node shape builds three
 * polygons from its bounds each time it draws, and paints them back to front. It then adds
 * stereotypes, the name and an outer border. The non-generic node class fixes the model type to
 * UmlNode. The initial state is a filled disk that draws no text and computes its border points on
 * a circle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Linq;
using System.Xml;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// The shape of a UML node.
    /// </summary>
    [Serializable]
    public class ConcreteUmlNode : ConcreteUmlNode<UmlNode>
    {
        protected ConcreteUmlNode() { }
        public ConcreteUmlNode( UmlNode umlNode ) : base( umlNode ) { }
        public ConcreteUmlNode( UmlNode umlNode, RectangleF bounds ) : base( umlNode, bounds ) { }
    }

    /// <summary>
    /// Draws a UML node (or a node kind such as a device) as a box with a 15-unit deep 3D rim: a
    /// top face and a right side face around a front rectangle.
    /// </summary>
    [Serializable]
    public class ConcreteUmlNode<T> : ConcreteEntity<T> where T : class, IModelElement
    {
        protected ConcreteUmlNode() { }
        public ConcreteUmlNode( T umlNode ) : base( umlNode ) { }
        public ConcreteUmlNode( T umlNode, RectangleF bounds ) : base( umlNode, bounds ) { }

        public override void Draw( DiagramDrawer drawer, DrawingParameters param )
        {
            // Layout is recomputed only when invalidated or when its hash has changed since the
            // cached value.
            if( LayoutInvalidated || cachedLayoutHash != GetLayoutHash() )
                CalculateLayout( drawer );

            // For bounds (0, 0, 100, 60) the right face is (85, 15), (100, 0), (100, 45), (85,
            // 60), with the first point repeated to close it.
            PointF[] sidePoly = new PointF[] { 
                new PointF( Bounds.Right - 15, Bounds.Y + 15 ), new PointF( Bounds.Right, Bounds.Y ),
                new PointF( Bounds.Right, Bounds.Bottom - 15 ), new PointF( Bounds.Right - 15, Bounds.Bottom ),
                new PointF( Bounds.Right - 15, Bounds.Y + 15 ) };

            // The top face for the same bounds is (0, 15), (85, 15), (100, 0), (15, 0).
            PointF[] topPoly = new PointF[] { 
                new PointF( Bounds.Left, Bounds.Y + 15 ), new PointF( Bounds.Right - 15, Bounds.Y + 15 ),
                new PointF( Bounds.Right, Bounds.Y ), new PointF( Bounds.Left + 15, Bounds.Y ),
                new PointF( Bounds.Left, Bounds.Y + 15 ) };

            // The six-sided outer silhouette, (0, 15), (15, 0), (100, 0), (100, 45), (85, 60), (0,
            // 60), is used for the highlight, the shadow and the final border.
            PointF[] mainPoly = new PointF[] {
                new PointF( Bounds.Left, Bounds.Y + 15 ), new PointF( Bounds.Left + 15, Bounds.Y ),
                new PointF( Bounds.Right, Bounds.Y ), new PointF( Bounds.Right, Bounds.Bottom - 15 ),
                new PointF( Bounds.Right - 15, Bounds.Bottom ), new PointF( Bounds.Left, Bounds.Bottom ),
                new PointF( Bounds.Left, Bounds.Y + 15 ) };

            if( param.IsSelected )
                drawer.DrawPolygon( drawer.SelectionPen, mainPoly );

            if( param.IsHover )
                drawer.DrawPolygon( drawer.HoverPen, mainPoly );

            // Painting goes back to front: the shadow under the silhouette, then the side face,
            // the top face and the front rectangle, each filled and then outlined.
            drawer.DrawPolygonShadow( Style, mainPoly, bounds );
            // The rectangle passed with each face is that face's bounding box, cast to int, which
            // truncates fractional coordinates.
            drawer.DrawPolygonBackground( Style, sidePoly, new Rectangle( (int)Bounds.Right - 15, (int)Bounds.Y, 15, (int)Bounds.Height ) );
            drawer.DrawPolygon( Style.BorderPen, sidePoly );
            drawer.DrawPolygonBackground( Style, topPoly, new Rectangle( (int)Bounds.X, (int)Bounds.Y, (int)Bounds.Width, 15 ) );
            drawer.DrawPolygon( Style.BorderPen, topPoly );

            // For (0, 0, 100, 60) the front face is (0, 15, 85, 45), the area left after the
            // 15-unit rim.
            RectangleF mainRect = new RectangleF( Bounds.Left, Bounds.Top + 15, Bounds.Width - 15, Bounds.Height - 15 );
            drawer.DrawRectangleBackground( Style, mainRect );
            drawer.DrawRectangle( Style.BorderPen, mainRect );

            DrawStereotypes( drawer, param );
            DrawName( drawer, param );
            // The silhouette border goes last, so the outer edge sits over the faces and the text.
            drawer.DrawPolygonBorder( Style, mainPoly, bounds );
        }

        private void CalculateLayout( DiagramDrawer drawer )
        {
            CalculateStandardTopLayout( drawer, 20 );
        }

        public override void SaveDetails(SimXmlWriter xw)
        {

        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {

        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
    }

    [Serializable]
    public class ConcreteUmlInitialState : ConcreteEntity<UmlInitialState>
    {
        protected ConcreteUmlInitialState() { }
        public ConcreteUmlInitialState( UmlInitialState umlInitialState ) : base( umlInitialState ) { }
        public ConcreteUmlInitialState( UmlInitialState umlInitialState, RectangleF bounds ) : base( umlInitialState, bounds ) { }

        /// <summary>
        /// Initial states default to a 25 by 25 square.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF( 0, 0, 25, 25 );
        }

        /// <summary>
        /// No layout is computed, since no text is drawn.
        /// </summary>
        public override void Draw( DiagramDrawer drawer, DrawingParameters param )
        {
            if( param.IsSelected )
                drawer.DrawEllipse( drawer.SelectionPen, Rectangle.Round(Bounds) );

            if( param.IsHover )
                drawer.DrawEllipse( drawer.HoverPen, Rectangle.Round( Bounds ) );

            // A shadow is drawn only when it is visible and flat, as a disk offset by 5 from the
            // truncated bounds. Other shadow types draw nothing here.
            if( Style.ShadowVisible && Style.ShadowType == ShadowType.Flat )
                drawer.FillEllipse( Style.ShadowBrush, DrawingUtils.OffsetRectangle( Rectangle.Truncate( Bounds ), 5 ) );

            // The whole disk is filled with the border color, not the background style.
            drawer.FillEllipse( new SolidBrush( Style.Border.BorderColor ), Rectangle.Round( Bounds ) );
        }

        public override void SaveDetails(SimXmlWriter xw)
        {

        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {

        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Treats the shape as a circle with its center at the middle of the bounds and a radius of
        /// half the width. For bounds (0, 0, 25, 25) the center is (12.5, 12.5) and the radius
        /// 12.5. The angle comes from GetAngleFromPerimeterPosition, and the point is rounded to
        /// whole pixels.
        /// </summary>
        public override Point GetPointOnBorder( double perimeterPosition )
        {
            PointF center = DrawingUtils.GetCenterOfRectangle( this.bounds );
            double angle = this.GetAngleFromPerimeterPosition( perimeterPosition );

            return Point.Round( DrawingUtils.GetPointOnCircle( center, bounds.Width / 2, (float)angle ) );
        }
    }
}
