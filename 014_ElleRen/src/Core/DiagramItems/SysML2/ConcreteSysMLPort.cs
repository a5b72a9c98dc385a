/*
 * Draws a port usage as a small square on a part's border, with an arrow inside that shows its
 * feature direction, and lets a port definition dropped on it become its type. DrawElement paints
 * the square first. DrawPortArrow then picks horizontal or vertical geometry from BorderSide and
 * draws arrowheads according to FeatureDirection, after which stereotypes, tagged values and the
 * name are painted. GetDisplayedName appends the definition's name once one is set. The drop
 * methods come in pairs: the diagram-element overloads unwrap to the model element and defer to
 * the model-element overloads, which assign Definition and report the old value, while other drops
 * go to the base class.
 */
using System.Drawing;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Exceptions;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Validation;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2
{
    // Concrete port on a part.
    public class ConcreteSysMLPort : ConcreteBorderNamedElement<SysMLPortUsage>
    {
        protected float afterPartsLineY;
        protected float afterDirectedFeaturesLineY;
        protected float afterInterconnectionLineY;
        protected float afterPortsLineY;
        protected RectangleF partsHeaderBounds;
        protected RectangleF directedFeaturesHeaderBounds;
        protected RectangleF interconnectionBounds;
        protected RectangleF portsBounds;

        #region LOD0

        public ConcreteSysMLPort()
        {
        }

        public ConcreteSysMLPort(SysMLPortUsage item)
            : base(item)
        {
        }

        public ConcreteSysMLPort(SysMLPortUsage item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // A new port is a 20 by 20 square; at this size the arrow shaft in DrawPortArrow runs
            // from 3 to 17 along its axis.
            return new RectangleF(0, 0, 20, 20);
        }

        /// <summary>
        /// Reads no port-specific data, and because base is not called, whatever the base
        /// implementation would read is skipped.
        /// </summary>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Writes nothing, and the base save is not invoked either.
        /// </summary>
        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        #endregion

        #region LOD0 - Drawing

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Read once so every drawing call below uses the same rectangle.
            var bounds = Bounds;

            // The square is drawn first, so the arrow, stereotypes, tagged values and name painted
            // after it lie on top.
            DrawRectangle(drawer, param, bounds, 5);
            DrawPortArrow(drawer, bounds);
            DrawStereotypes(drawer, param, false);
            DrawTaggedValues(drawer, param, false);
            DrawName(drawer, param);
        }

        /// <summary>
        /// Builds six points inside bounds and joins them into a shaft with one or two arrowheads.
        /// The swaps make an Input head point away from the side named by BorderSide and an Output
        /// head point toward it.
        /// </summary>
        private void DrawPortArrow(DiagramDrawer drawer, RectangleF bounds)
        {
            PointF start;
            PointF end;
            PointF arrowStartTop;
            PointF arrowStartBottom;
            PointF arrowTop;
            PointF arrowBottom;

            // Trace for Right with a 20 by 20 box at the origin: start (3,10), end (17,10), the
            // arrowStart pair at x 6.67 with y 5 and 15, and the arrow pair at x 13.33 with y 5
            // and 15. Input barbs therefore meet at start (pointing left) and Output barbs meet at
            // end (pointing right).
            if (BorderSide == BorderElementPosition.Left || BorderSide == BorderElementPosition.Right)
            {
                start = new PointF(bounds.X + 3, bounds.Y + bounds.Height / 2);
                end = new PointF(bounds.Right - 3, bounds.Y + bounds.Height / 2);
                arrowStartTop = new PointF(bounds.X + bounds.Width / 3, bounds.Y + bounds.Height / 4);
                arrowStartBottom = new PointF(bounds.X + bounds.Width / 3, bounds.Y + bounds.Height / 4 * 3);
                arrowTop = new PointF(bounds.X + bounds.Width / 3 * 2, bounds.Y + bounds.Height / 4);
                arrowBottom = new PointF(bounds.X + bounds.Width / 3 * 2, bounds.Y + bounds.Height / 4 * 3);

                // For Left, swapping the ends and both barb pairs mirrors every head without
                // recomputing any coordinate.
                if (BorderSide == BorderElementPosition.Left)
                {
                    ObjectUtils.Swap(ref start, ref end);
                    ObjectUtils.Swap(ref arrowStartTop, ref arrowTop);
                    ObjectUtils.Swap(ref arrowStartBottom, ref arrowBottom);
                }
            }
            else
            {
                // Any side other than Left or Right, including Top, Bottom and any further value,
                // gets a vertical arrow: start (10,3), end (10,17), the arrowStart pair at y 6.67
                // and the arrow pair at y 13.33, each pair at x 5 and 15.
                start = new PointF(bounds.X + bounds.Width / 2, bounds.Y + 3);
                end = new PointF(bounds.X + bounds.Width / 2, bounds.Bottom - 3);
                arrowStartTop = new PointF(bounds.X + bounds.Width / 4, bounds.Y + bounds.Height / 3);
                arrowStartBottom = new PointF(bounds.X + bounds.Width / 4 * 3, bounds.Y + bounds.Height / 3);
                arrowTop = new PointF(bounds.X + bounds.Width / 4, bounds.Y + bounds.Height / 3 * 2);
                arrowBottom = new PointF(bounds.X + bounds.Width / 4 * 3, bounds.Y + bounds.Height / 3 * 2);

                // Top mirrors the vertical arrow in the same way Left mirrors the horizontal one.
                if (BorderSide == BorderElementPosition.Top)
                {
                    ObjectUtils.Swap(ref start, ref end);
                    ObjectUtils.Swap(ref arrowStartTop, ref arrowTop);
                    ObjectUtils.Swap(ref arrowStartBottom, ref arrowBottom);
                }
            }

            // Every segment uses the border pen, so the arrow matches the border's colour and
            // width.
            var p = Style.Border.BorderPen;

            // Each handled direction draws the shaft; Input adds barbs at start, Output at end,
            // and InputOutput at both. A value that matches no case leaves the square without any
            // arrow.
            switch (ModelElement.FeatureDirection)
            {
                case SysMLFeatureDirection.Input:
                    drawer.DrawLine(p, start, end);
                    drawer.DrawLine(p, arrowStartTop, start);
                    drawer.DrawLine(p, arrowStartBottom, start);
                    break;
                case SysMLFeatureDirection.Output:
                    drawer.DrawLine(p, start, end);
                    drawer.DrawLine(p, arrowTop, end);
                    drawer.DrawLine(p, arrowBottom, end);
                    break;
                case SysMLFeatureDirection.InputOutput:
                    drawer.DrawLine(p, start, end);
                    drawer.DrawLine(p, arrowStartTop, start);
                    drawer.DrawLine(p, arrowStartBottom, start);
                    drawer.DrawLine(p, arrowTop, end);
                    drawer.DrawLine(p, arrowBottom, end);
                    break;
            }
        }

        #endregion

        public override string GetDisplayedName()
        {
            // Example: a port named "p" typed by a definition named "Pwr" shows as "p : Pwr";
            // without a Definition the base name is returned unchanged.
            string name = base.GetDisplayedName();

            if (ModelElement.Definition != null)
            {
                // Definition must implement INamedItem, otherwise this cast throws
                // InvalidCastException.
                return name + " : " + ((INamedItem) ModelElement.Definition).Name;
            }

            return name;
        }

        public override bool CanBeElementDroppedToThisElement(
            IConcreteDiagramElement element, string name = null, bool insideContainerArea = false,
            PointF position = default(PointF))
        {
            // The null-conditional turns a null element into a null model element, which the
            // model-element overload accepts only when name is "Definition".
            if (CanBeElementDroppedToThisElement(element?.ModelElement, name, insideContainerArea, position))
            {
                return true;
            }

            return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
        }

        public override bool CanBeElementDroppedToThisElement(
            IModelElement element, string name = null, bool insideContainerArea = false,
            PointF position = default(PointF))
        {
            // Accepts a port definition when no target name is given or the target is
            // "Definition". It also accepts a null element aimed explicitly at "Definition". Every
            // other case is decided by the base class.
            if ((element is SysMLPortDefinition && (name == null || name == "Definition"))
                || (element == null && name == "Definition"))
            {
                return true;
            }

            return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
        }

        public override DropElementResult DropElementToThisElement(
            IConcreteDiagramElement element, string name = null, bool insideContainerArea = false,
            PointF position = default(PointF))
        {
            // A true result here can come from the definition rule or from the base rule; the
            // model-element overload checks again and sends anything that is not a definition to
            // the base drop.
            if (CanBeElementDroppedToThisElement(element, name, insideContainerArea, position))
            {
                return DropElementToThisElement(element.ModelElement, name, insideContainerArea, position);
            }

            return base.DropElementToThisElement(element, name, insideContainerArea, position);
        }

        public override DropElementResult DropElementToThisElement(
            IModelElement element, string name = null, bool insideContainerArea = false,
            PointF position = default(PointF))
        {
            // The check is repeated with insideContainerArea forced to false and no position, so
            // only the element type and name decide the definition rule.
            if (CanBeElementDroppedToThisElement(element, name, false))
            {
                // A null element can pass the check through the "Definition" name, but it skips
                // the assignment and reaches the base drop.
                if (element != null)
                {
                    // The replaced definition is captured before the overwrite, so the result can
                    // report the property name, the previous value and the changed model element.
                    IModelElement old = ModelElement.Definition;
                    ModelElement.Definition = element;

                    return new DropElementResult("Definition", old, ModelElement);
                }
            }

            return base.DropElementToThisElement(element, name, insideContainerArea, position);
        }
    }
}
