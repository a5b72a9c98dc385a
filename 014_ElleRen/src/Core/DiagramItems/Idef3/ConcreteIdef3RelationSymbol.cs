using System;
using System.Drawing;
using System.Xml.Linq;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Idef3
{
    /// <summary>
    /// Bir Idef3 RelationSymbol elementini ifade eden sınıftır.
    /// </summary>
    [Serializable]
    public class ConcreteIdef3RelationSymbol : Concrete.ConcreteEntity<Idef3RelationSymbol>
    {
        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        protected ConcreteIdef3RelationSymbol()
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="modelElement">Model elementidir.</param>
        public ConcreteIdef3RelationSymbol(Idef3RelationSymbol modelElement)
            : base(modelElement)
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="modelElement">Model elementidir.</param>
        /// <param name="bounds">Elemanın sınırları.</param>
        public ConcreteIdef3RelationSymbol(Idef3RelationSymbol modelElement, RectangleF bounds)
            : base(modelElement, bounds)
        {
        }

        /// <summary>
        /// Elemanın varsayılan sınırlarını döndürür.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            // A new symbol is 70 by 36 units, with its origin at the top-left corner.
            return new RectangleF(0, 0, 70, 36);
        }

        /// <summary>
        /// Draws a rectangle with a value of 8 passed as the last argument, then draws the name
        /// from the centred layout below.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            RectangleF rect = Bounds;
            Idef3RelationSymbol item = ModelElement;
            DrawRectangle(drawer, param, rect, 8);

            // Name
            DrawName(drawer, param, null);
        }

        /// <summary>
        /// Elemanın yerleşimini standart ortalanmış düzene göre hesaplar.
        /// </summary>
        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            // The name is laid out by the shared centred layout, because this symbol has no fields
            // of its own.
            return CalculateStandardCenterLayout(drawer);
        }

        /// <summary>
        /// Save detail fonksiyonu.
        /// </summary>
        /// <param name="xw">Xml yazıcısı.</param>
        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        /// <summary>
        /// Loads the Details from reader.
        /// </summary>
        /// <param name="reader">Reader</param>
        /// <param name="elem">XElement</param>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
    }
}
