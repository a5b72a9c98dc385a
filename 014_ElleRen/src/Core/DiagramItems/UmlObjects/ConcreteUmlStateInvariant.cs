/*
 * Draws a UML state invariant as a rounded box with its name centered, and keeps it attached to a
 * lifeline when one contains it. Container changes, adding to or removing from the parent, and
 * disposal register or unregister the item in the lifeline's item list. UpdateLocation keeps it
 * centered horizontally on the lifeline and runs after a container change and after grip moves or
 * resizes, so only vertical position is free.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.ChangeCommands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Exceptions;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.ProjectXml;
using ElleRen.Core.Utils;
using Rectangle = System.Drawing.Rectangle;

namespace ElleRen.Core.DiagramItems.UmlObjects
{ 
    [Serializable]
    public class ConcreteUmlStateInvariant : ConcreteEntity<UmlStateInvariant>, IDisposable, IUmlLifelineItem
    {
        /// <summary>
        /// Rotation is turned off; the box stays axis-aligned on the lifeline.
        /// </summary>
        public override bool IsRotationSupported => false;

        protected ConcreteUmlStateInvariant()
        {
        }

        public ConcreteUmlStateInvariant(UmlStateInvariant item)
            : base(item)
        {
        }

        public ConcreteUmlStateInvariant(UmlStateInvariant item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 100, 50);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
                // Selection and hover outlines use the body's 15-unit radius and are drawn before
                // it.
                drawer.DrawRoundRectangle(drawer.SelectionPen, Bounds, 15);
            }

            if (param.IsHover)
            {
                drawer.DrawRoundRectangle(drawer.HoverPen, Bounds, 15);
            }

            var rectPath = DrawingUtils.GetRoundRectPath(bounds, 15);
            drawer.DrawPathShadow(Style, rectPath, bounds);

            drawer.DrawPathBackground(Style, rectPath, bounds);
            drawer.DrawPathBorder(Style, rectPath, bounds);

            // Clips the name to the element's screen rectangle grown by 2; ResetClip at the end
            // undoes it.
            drawer.Graphics.SetClip(
                DrawingUtils.InflateRectangle(
                    drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width,
                        Bounds.Height)), 2));

            // The name is centered both ways inside NameBounds, matching the centered layout.
            var stringFormat = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            drawer.DrawString(Name, Style.NameStyle, Rectangle.Round(NameBounds), stringFormat);

            drawer.Graphics.ResetClip();
        }

        #region Save/load

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        #endregion

        #region Layout

        protected override int GetLayoutHash()
        {
            // Only name, stereotype count and the stereotype and custom-id display flags feed the
            // hash, so only changes to these trigger a new layout before painting.
            return 0 + Name.GetHashCode() + Stereotypes.Count.GetHashCode() + ShowStereotypes.GetHashCode()
                   + ShowCustomId.GetHashCode();
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            CalculateStandardCenterLayout(drawer);
        }

        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            // Only the name is hit-testable; any other point returns null and the base lookup is
            // not used.
            if (NameBounds.Contains(location))
            {
                return new DiagramNavigableField(this, null, "Name", Name, Rectangle.Round(NameBounds));
            }

            return null;
        }

        #endregion

        #region Nesting

        /// <summary>
        /// Called after the container changes. The Contains check keeps the item from being listed
        /// twice in a lifeline that already holds it.
        /// </summary>
        public override void OnContainerChanged(IConcreteDiagramElement oldContainer)
        {
            base.OnContainerChanged(oldContainer);
            if (Container is ConcreteUmlBaseLifeline)
            {
                var container = (ConcreteUmlBaseLifeline)Container;
                if (!container.LifelineItems.Contains(this))
                {
                    container.AddLifelineItem(this);
                }
            }
            // Recenters on the new container; if the container is not a lifeline, the location is
            // left alone.
            UpdateLocation();
        }

        protected override void OnContainerBoundsChanged()
        {
            base.OnContainerBoundsChanged();
            // Uses Container.Location directly, so this expects a container to be set when its
            // bounds change.
            UpdateLocationByContainer(Container.Location);
        }

        /// <summary>
        /// Registers with a lifeline container after the base adds the item; unlike
        /// OnContainerChanged, it does not check whether the item is already listed.
        /// </summary>
        public override void AddToParent(){
            base.AddToParent();

            if (Container is ConcreteUmlBaseLifeline)
            {
                ((ConcreteUmlBaseLifeline)Container).AddLifelineItem(this);
            }
        }

        public override void RemoveFromParent()
        {
            base.RemoveFromParent();
            
            if (Container is ConcreteUmlBaseLifeline)
            {
                var container = (ConcreteUmlBaseLifeline)Container;
                container.RemoveLifelineItem(this);
            }
        }

        /// <summary>
        /// Removes the item from its lifeline's list so the lifeline drops it.
        /// </summary>
        public void Dispose()
        {
            if (Container is ConcreteUmlBaseLifeline)
            {
                var container = (ConcreteUmlBaseLifeline)Container;
                container.RemoveLifelineItem(this);
            }
        }

        private void UpdateLocation()
        {
            if (Container is ConcreteUmlBaseLifeline)
            {
                var lifeline = (ConcreteUmlBaseLifeline)Container;
                // Centers on the lifeline's vertical axis and keeps Y. Example: lifeline X 200 and
                // width 40 with an item width of 100 gives X = 200 + 20 - 50 = 170.
                Location =
                    new PointF(
                        lifeline.Bounds.X + lifeline.Bounds.Width / 2 - bounds.Width / 2,
                        Bounds.Y);
            }
        }

        #endregion

        #region Grips

        public override ItemGrip DoGripAction(ItemGrip grip, Point startLocation, Point endLocation,
                                              LocationSizeMemento savedLSSate, GridSettings gridSettings,
                                              ChangeBoundsSettings settings)
        {
            // The base moves or resizes freely; recentering afterwards keeps the item on the
            // lifeline axis. The grip passed in is returned, not the base's result.
            base.DoGripAction(grip, startLocation, endLocation, savedLSSate, gridSettings, settings);
            UpdateLocation();

            return grip;
        }

        #endregion
    }
}
