/*
 * Draws a UML composite state as a rounded rectangle with corner radius 15, with stereotypes and
 * name stacked from the top by the standard top layout. It builds one rounded path and uses it for
 * the shadow, background and border, and it adds no saved data beyond its base state.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlCompositeState : ConcreteUmlState
    {
        protected ConcreteUmlCompositeState()
            : base()
        {
        }
        public ConcreteUmlCompositeState(UmlCompositeState umlCompositeState)
            : base(umlCompositeState)
        {

        }
        public ConcreteUmlCompositeState(UmlCompositeState umlCompositeState, RectangleF bounds)
            : base(umlCompositeState, bounds)
        {
            
        }

        #region Drawing
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // The layout is refreshed when it is marked invalid or when the base layout hash has
            // changed since the last run.
            if (LayoutInvalidated || (cachedLayoutHash != GetLayoutHash()))
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
                drawer.DrawRoundRectangle(drawer.SelectionPen, Bounds, 15);
            }

            if (param.IsHover)
            {
                drawer.DrawRoundRectangle(drawer.HoverPen, Bounds, 15);
            }

            // One path serves shadow, background and border, so all three share the same 15-unit
            // corners as the selection and hover outlines drawn above.
            GraphicsPath p = DrawingUtils.GetRoundRectPath(bounds, 15);
            drawer.DrawPathShadow(Style, p, bounds);
            drawer.DrawPathBackground(Style, p, bounds);

            drawer.DrawPathBorder(Style, p, bounds);

            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
        }

        /// <summary>
        /// Replaces the base state layout with the top-aligned standard layout.
        /// </summary>
        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            CalculateStandardTopLayout(drawer);
        }
        #endregion

        #region Saving
        public override void SaveDetails(SimXmlWriter xw)
        {
        }
        #endregion

        #region Loading
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
        #endregion
    }
}
