/*
 * Draws a UML actor either as a stick figure or, in other presentation styles, through the base
 * labeled-element drawing. It also holds optional per-actor overrides for showing attributes and
 * their visibility signs. In the default stick-figure style, the grip-resize hook records which
 * dimension the user dragged. ApplyBoundsConstraints then reads that record and keeps height at
 * twice the width. The two override flags are written to and read from an "actor" XML element, and
 * an absent value stays null, meaning the diagram's setting applies.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Interfaces;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

// ReSharper disable once CheckNamespace
namespace ElleRen.Core.DiagramItems.Uml
{
    [Serializable]
    public class ConcreteUmlActor : ConcreteLabeledElement<UmlActor>, IConcreteElementWithAttributes
    {
        /// <summary>
        /// These two flags are set by DoInternalGripAction and read by ApplyBoundsConstraints. They
        /// keep their values until the next grip action resets them.
        /// </summary>
        private bool resizeByWidth;
        private bool resizeByHeight;
        /// <summary>
        /// Null means no override, so the parent diagram's part settings decide.
        /// </summary>
        private bool? showAttributes;
        private bool? showAttributeVisibility;

        public bool? ShowAttributes
        {
            get => showAttributes;
            set
            {
                // Assignments are ignored on a locked instance or when the value does not change,
                // so change notifications fire only for real edits.
                if (showAttributes != value && !IsLockedInstance())
                {
                    showAttributes = value;
                    OnPropertyChanged(value, nameof(ShowAttributes));
                }
            }
        }

        /// <summary>
        /// Because ?? binds looser than ||, the override is used when set. Otherwise the result is
        /// true with no parent diagram, or else the diagram's ShowAttributes setting. Fields must
        /// also be displayed and the style must be Classifier.
        /// </summary>
        public bool AreAttributesDisplayed =>
                AreFieldsDisplayed &&
                (showAttributes ?? ParentDiagram == null || ParentDiagram.PartSettings.ShowAttributes) &&
                PresentationStyle == PresentationStyle.Classifier;

        public bool? ShowAttributeVisibility
        {
            get => showAttributeVisibility;
            set
            {
                if (showAttributeVisibility != value && !IsLockedInstance())
                {
                    showAttributeVisibility = value;
                    OnPropertyChanged(value, nameof(ShowAttributeVisibility));
                }
            }
        }

        /// <summary>
        /// This uses the same precedence as AreAttributesDisplayed: the override, otherwise true
        /// without a diagram, otherwise the diagram setting.
        /// </summary>
        public bool IsAttributeVisibilitySignDisplayed =>
            showAttributeVisibility ?? ParentDiagram == null || ParentDiagram.PartSettings.ShowAttributeVisibility;

        /// <summary>
        /// An attached label is part of the selection, so the selection rectangle grows to cover
        /// the name.
        /// </summary>
        public override RectangleF SelectionBounds =>
            IsLabelAttached ? RectangleF.Union(base.SelectionBounds, NameBounds) : base.SelectionBounds;

        protected ConcreteUmlActor()
        {
        }

        public ConcreteUmlActor(UmlActor umlActor)
            : base(umlActor)
        {
        }

        public ConcreteUmlActor(UmlActor umlActor, RectangleF bounds)
            : base(umlActor, bounds)
        {
        }

        public override System.Drawing.RectangleF GetDefaultBounds()
        {
            // The default size of 50 by 120 is close to the 1:2 width-to-height ratio that
            // ApplyBoundsConstraints keeps.
            return new System.Drawing.RectangleF(0, 0, 50, 120);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            var r = Bounds;
            Shapes.DrawStickMan(drawer, param, this, style, r);
            DrawName(drawer, param);
            DrawStereotypes(drawer, param, false);
            DrawTaggedValues(drawer, param, false);
        }

        protected override ItemGrip DoInternalGripAction(ItemGrip grip, System.Drawing.PointF startLocation, System.Drawing.PointF endLocation,
                                                     LocationSizeMemento savedLSState, GridSettings gridSettings,
                                                     ChangeBoundsSettings settings)
        {
            // Both flags are cleared first. A grip other than a side grip, such as a corner,
            // leaves both false, so the ratio is restored from whichever side is proportionally
            // too large.
            resizeByWidth = resizeByHeight = false;

            if (grip.Type == GripType.RightSize || grip.Type == GripType.LeftSize)
            {
                resizeByWidth = true;
            }
            else if (grip.Type == GripType.TopSize || grip.Type == GripType.BottomSize)
            {
                resizeByHeight = true;
            }

            return base.DoInternalGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);
        }

        public override void ApplyBoundsConstraints()
        {
            var bounds = Bounds;

            // Only the stick-figure style is forced to height = 2 × width; other styles resize
            // freely.
            if (PresentationStyle == PresentationStyle.Default)
            {
                if (resizeByWidth)
                {
                    // After a side drag to width 40, the height becomes 80.
                    var newHeight = bounds.Width * 2;
                    SetBoundsWithoutRecalculation(height: newHeight);
                }
                else if (resizeByHeight)
                {
                    // After a top or bottom drag to height 100, the width becomes 50.
                    var newWidth = bounds.Height / 2;
                    SetBoundsWithoutRecalculation(width: newWidth);
                }
                else if (bounds.Width * 2 > bounds.Height)
                {
                    var newWidth = bounds.Height / 2;
                    SetBoundsWithoutRecalculation(width: newWidth);
                }
                else
                {
                    var newHeight = bounds.Width * 2;
                    SetBoundsWithoutRecalculation(height: newHeight);
                }
            }
        }

        public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
        {
            var r = base.GetAutoSize(drawer, includeNested, maxWidth, useCurrentSizeAsDefault);

            if (PresentationStyle == PresentationStyle.Default)
            {
                // In the stick-figure style, 100 is added to the height computed by the base.
                r.Height += 100;
            }

            return r;
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            var xw = sxw.Writer;

            xw.WriteStartElement("actor");

            // Each attribute is written only when its override is set, so a null override is saved
            // by leaving the attribute out.
            if (showAttributes != null)
            {
                xw.WriteAttributeString("show-attributes", SimXmlWriter.BooleanToString(showAttributes.Value));
            }

            if (showAttributeVisibility != null)
            {
                xw.WriteAttributeString("show-attribute-visibility", SimXmlWriter.BooleanToString(showAttributeVisibility.Value));
            }

            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            if (elem != null)
            {
                // If the "actor" element is missing, both overrides keep their current values.
                var source = elem.Element("actor");

                if (source != null)
                {
                    showAttributes = SimXmlReader.GetNullableBoolean(source.Attribute("show-attributes"));
                    showAttributeVisibility = SimXmlReader.GetNullableBoolean(source.Attribute("show-attribute-visibility"));
                }
            }
        }

        protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
        {
            if (PresentationStyle == PresentationStyle.Default)
            {
                // For bounds 50 by 120 at the origin, the head is a 30 by 30 circle at x = 25 - 15
                // = 10. The point below the head is (25, 75), the arms run at y = 40, and the legs
                // meet at (25, 75).
                RectangleF headBounds;
                PointF belowHead;

                headBounds = new RectangleF(
                    Bounds.Left + (Bounds.Width / 2) - (Bounds.Height / 8), 
                    Bounds.Top, 
                    Bounds.Height / 4, 
                    Bounds.Height / 4);

                belowHead = new PointF(
                    headBounds.Left + headBounds.Width / 2,
                    Bounds.Top + (Bounds.Height / 8) * 5);

                var path = new GraphicsPath();

                path.AddEllipse(headBounds);

                // StartFigure keeps the neck, arms and legs from being joined to the previous
                // segment into one connected figure.
                path.StartFigure();
                path.AddLine(
                    headBounds.Left + (headBounds.Width / 2),
                    headBounds.Bottom,
                    belowHead.X, belowHead.Y);

                path.StartFigure();
                path.AddLine(
                    Bounds.Left, Bounds.Top + Bounds.Height / 3,
                    Bounds.Right, Bounds.Top + Bounds.Height / 3);

                path.StartFigure();
                path.AddLine(Bounds.Left, Bounds.Bottom, belowHead.X, belowHead.Y);

                // No StartFigure comes before this line, so the second leg continues from the
                // first at the hip point and forms one V shape.
                path.AddLine(belowHead.X, belowHead.Y, Bounds.Right, Bounds.Bottom);
                return path;
            }

            return base.GetElementOutlinePath();
        }
    }
}
