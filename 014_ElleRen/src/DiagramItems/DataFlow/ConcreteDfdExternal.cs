using System;
using ElleRen.Projecting;
using System.Drawing;
using ElleRen.DiagramItems.Concrete;
using System.Xml.Linq;
using ElleRen.Utils;
using ElleRen.Visualisation;
using System.Xml;

namespace ElleRen.DiagramItems.DataFlow
{
    /// <summary>
    /// A data flow external entity, drawn as a plain rectangle with its name centred inside. The
    /// default size is 120 by 70.
    /// </summary>
    [Serializable]
    public class ConcreteDfdExternal : ConcreteEntity
    {
        protected ConcreteDfdExternal() { }
        public ConcreteDfdExternal( DfdExternal item ) : base( item ) { }
        public ConcreteDfdExternal( DfdExternal item, RectangleF bounds ) : base( item, bounds ) { }
        #region Overrides

        protected override RectangleF GetDefaultBounds()
        {
            return new RectangleF( 0, 0, 120, 70 );
        }

        public override void Draw( DiagramDrawer drawer, DrawingParameters param )
        {
            // The centred layout is rebuilt only when the layout was invalidated or its hash
            // changed.
            if( this.LayoutInvalidated || this.cachedLayoutHash != GetLayoutHash() )
                CalculateLayout( drawer );

            if( param.IsSelected )
                drawer.DrawRectangle( drawer.SelectionPen, Rectangle.Round( this.Bounds ) );

            if( param.IsHover )
                drawer.DrawRectangle( drawer.HoverPen, Rectangle.Round( this.Bounds ) );

            // The order is shadow, then background, then border, so each layer paints over the one
            // before.
            drawer.DrawRectangleShadow( this, this.Style, this.bounds );
            drawer.DrawRectangleBackground( this.Style, this.bounds );
            drawer.DrawRectangleBorder( this.Style, this.bounds );

            this.DrawName( drawer, param );
        }

        private void CalculateLayout( DiagramDrawer drawer )
        {
            this.CalculateStandardCenterLayout( drawer );
        }

        protected override void SaveDetails( XmlTextWriter xw )
        {

        }

        protected override void SetDetailsFromXElement( XElement elem )
        {

        }

        protected override void LoadItemDetails( XElement elem )
        {
        }
        #endregion
    }
}
