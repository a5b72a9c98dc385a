/*
 * Draws a data-flow external entity as a plain rectangle with shadow, fill and border, with its
 * name placed by the standard center layout. It saves and loads no data beyond its base class.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using System.Xml;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.DataFlow
{
    [Serializable]
    public class ConcreteDfdExternal : ConcreteEntity<DfdExternal>
    {
        protected ConcreteDfdExternal() { }
        public ConcreteDfdExternal( DfdExternal item ) : base( item ) { }
        public ConcreteDfdExternal( DfdExternal item, RectangleF bounds ) : base( item, bounds ) { }
        #region Overrides

        public override RectangleF GetDefaultBounds()
        {
            // New items get a 120 by 70 box at the origin.
            return new RectangleF( 0, 0, 120, 70 );
        }

        public override void Draw( DiagramDrawer drawer, DrawingParameters param )
        {
            // Layout is recomputed when flagged invalid or when the layout hash no longer matches
            // the cached one, so changes that affect layout are picked up without an explicit
            // invalidation.
            if( this.LayoutInvalidated || this.cachedLayoutHash != GetLayoutHash() )
                CalculateLayout( drawer );

            // Selection and hover outlines are drawn first on the same bounds, so the shape's own
            // border is drawn over them.
            if( param.IsSelected )
                drawer.DrawRectangle( drawer.SelectionPen, Rectangle.Round( this.Bounds ) );

            if( param.IsHover )
                drawer.DrawRectangle( drawer.HoverPen, Rectangle.Round( this.Bounds ) );

            drawer.DrawRectangleShadow( this.Style, this.bounds );
            drawer.DrawRectangleBackground( this.Style, this.bounds );
            drawer.DrawRectangleBorder( this.Style, this.bounds );

            // The name goes last so it sits on top of the filled rectangle.
            this.DrawName( drawer, param );
        }

        private void CalculateLayout( DiagramDrawer drawer )
        {
            this.CalculateStandardCenterLayout( drawer );
        }

        /// <summary>
        /// No details specific to this shape are written or read.
        /// </summary>
        public override void SaveDetails(SimXmlWriter xw)
        {

        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {

        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
        #endregion
    }
}
