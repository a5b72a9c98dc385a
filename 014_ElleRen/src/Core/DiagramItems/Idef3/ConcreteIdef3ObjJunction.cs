/*
 * Draws an object junction as an ellipse filling its bounds, with the junction symbol centred
 * inside. The name is always hidden. The default size is 40 by 40, and the persistence overrides
 * read and write nothing.
 */
using System;
using System.Xml;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using GarreTix.Common.Drawing;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Idef3
{
    [Serializable]
    public class ConcreteIdef3ObjJunction : ConcreteEntity<Idef3ObjJunction>
    {
        /// <summary>
        /// Forces the name off, whatever the base setting is.
        /// </summary>
        public override bool? OverridenShowName
        {
            get
            {
                return false;
            }
        }

        protected ConcreteIdef3ObjJunction()
            : base()
        {
        }

        public ConcreteIdef3ObjJunction(Idef3ObjJunction modelElement)
            : base(modelElement)
        {
        }

        public ConcreteIdef3ObjJunction(Idef3ObjJunction modelElement, RectangleF bounds)
            : base(modelElement, bounds)
        {
        }

        #region Drawing/Sizing
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 40, 40);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var itemStyle = param.GetStyle(Style);
            RectangleF bounds = Bounds;

            // Shadow, background and border are drawn in that order, so each layer paints over the
            // one before it.
            drawer.DrawEllipseShadow(itemStyle, bounds);
            drawer.DrawEllipseBackground(itemStyle, bounds);
            drawer.DrawEllipseBorder(itemStyle, bounds);

            // The symbol is centred over the whole bounds. Unlike ConcreteIdef3Junction, there is
            // no empty-symbol check and no NoWrap or NoClip flags, so long symbols wrap within the
            // ellipse's bounding box.
            string s = ModelElement.GetJunctionSymbol();

            using (StringFormat sf = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            })
            {
                drawer.DrawString(s, itemStyle.TextStyle, bounds, sf);
            }
        }
        #endregion // Drawing/Sizing

        #region Persistence
        public override void SaveDetails(ProjectXml.SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        public override void LoadItemDetails(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }
        #endregion // Persistence
    }
}
