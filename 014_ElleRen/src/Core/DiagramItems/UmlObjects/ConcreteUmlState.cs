/*
 * Draws a UML state as a rounded box, lays it out and sizes it, holding its name, optional
 * bracketed invariant, stereotypes, tagged values and, when shown, a list of actions below a
 * separator line. DrawElement first checks the layout hash and reruns CalculateLayout when it
 * changed or the layout was invalidated, so the bounds it paints from are current. CalculateLayout
 * writes NameBounds, invariantBounds and the action field bounds, which drawing, hit-testing,
 * nesting-area and keyboard navigation all read. EditNextField moves editing between actions and,
 * past the last one, runs a command that adds a new action. GetAutoSize measures the same parts
 * separately to propose a size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.ChangeCommands;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlState : ConcreteEntity<UmlState>
    {
        #region Fields

        /// <summary>
        /// Box of the invariant text, written only by CalculateLayout. Drawing, hit-testing and the
        /// actions separator position all read it, so it is only valid after a layout pass.
        /// </summary>
        private RectangleF invariantBounds;

        public bool ShowActions
        {
            get => showActions;
            set => showActions = value;
        }

        /// <summary>
        /// Defaults to true, so a new state lists its actions when fields are displayed.
        /// </summary>
        private bool showActions = true;

        #endregion

        #region Constructors

        protected ConcreteUmlState()
        {
        }

        public ConcreteUmlState(UmlState umlState)
            : base(umlState)
        {
        }

        public ConcreteUmlState(UmlState umlState, RectangleF bounds)
            : base(umlState, bounds)
        {
        }

        #endregion

        #region Public methods

        public override RectangleF GetDefaultBounds()
        {
            // Default size of a newly placed state: 100 wide, 50 high.
            return new RectangleF(0, 0, 100, 50);
        }

        #endregion

        #region Drawing

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The hash covers name, stereotype count, display flags, invariant and action count,
            // so a change to any of them forces a new layout before painting.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
                // Selection and hover outlines use the same 15-unit corner radius as the body and
                // are drawn before it, so the body paints over their inner half.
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

            // Clips all text to the element's screen rectangle grown by 2, so long names or
            // actions cannot paint outside the box; ResetClip at the end undoes it.
            drawer.Graphics.SetClip(
                DrawingUtils.InflateRectangle(
                    drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width,
                        Bounds.Height)), 2));

            DrawStereotypes(drawer, param);

            drawer.DrawString(Name, Style.NameStyle, Rectangle.Round(NameBounds));

            // The invariant is drawn in square brackets, and only when it is non-empty.
            if (!string.IsNullOrEmpty(ModelElement.StateInvariant))
            {
                drawer.DrawString("[" + ModelElement.StateInvariant + "]", Style.TextStyle,
                    Rectangle.Round(invariantBounds));
            }

            // These conditions match the first branch of CalculateLayout, the only branch that
            // positions action fields.
            if (AreFieldsDisplayed && showActions && ModelElement.Actions.Count > 0)
            {
                // The separator runs the full box width, 5 plus the top padding below the
                // invariant's bottom edge.
                drawer.DrawLine(Style.Border.BorderPen, bounds.X,
                    invariantBounds.Bottom + 5.0f + Style.Padding.Top, bounds.Right,
                    invariantBounds.Bottom + 5.0f + Style.Padding.Top);

                // Only fields that wrap a UmlStateAction are actions; stereotype and tagged-value
                // fields share the same collection.
                foreach (var field in Fields.Where(x => x.Field is UmlStateAction))
                {
                    var action = (UmlStateAction)field.Field;
                    drawer.DrawString(action.GetActionString(), Style.TextStyle, 
                        Rectangle.Round(field.Bounds));
                }
            }

            DrawTaggedValues(drawer, param);

            drawer.Graphics.ResetClip();
        }

        #endregion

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
            // Hash codes are summed, so the result does not depend on the order of the terms. A
            // null invariant adds nothing. For actions only the count is used, so adding or
            // removing one changes the hash.
            var hash = 0;
            hash += Name.GetHashCode();
            hash += Stereotypes.Count.GetHashCode();
            hash += ShowStereotypes.GetHashCode();
            hash += ShowCustomId.GetHashCode();
            hash += ShowActions.GetHashCode();

            var x = ModelElement;
            if (x.StateInvariant != null)
            {
                hash += x.StateInvariant.GetHashCode();
            }

            hash += x.Actions.Count.GetHashCode();

            return hash;
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            // Old fields are cleared first; action fields are then re-confirmed one by one with
            // new bounds.
            ClearFields();
            var innerBounds = DrawingUtils.GetInnerBounds(bounds, Style.Padding);
            var vLoc = innerBounds.Y;

            // With displayed actions, parts stack top-down: stereotypes, name, tagged values,
            // invariant, separator gap, then one row per action. Otherwise the same parts are
            // stacked without actions and, when nothing is nested, centered vertically.
            if (AreFieldsDisplayed && showActions && ModelElement.Actions.Count > 0)
            {
                //Vertical stereotypes
                CalculateStereotypesLayout(drawer, innerBounds, ref vLoc);

                //Name
                var nameHeight = drawer.MeasureNameString(Style, GetDisplayedName(), innerBounds.Width).Height;
                // Name height comes from GetDisplayedName at the full inner width, so long names
                // wrap and take more height.
                NameBounds = new RectangleF(innerBounds.Left, vLoc, innerBounds.Width, nameHeight);
                vLoc += NameBounds.Height;

                //Tag values
                CalculateTaggedValues(drawer, innerBounds, ref vLoc);

                //Invariant
                var invariantHeight = drawer.MeasureNameString(Style, ModelElement.StateInvariant,
                    innerBounds.Width).Height;
                invariantBounds = new RectangleF(innerBounds.Left, vLoc, innerBounds.Width, invariantHeight);
                vLoc += invariantHeight;

                //Actions separator
                vLoc += 8 + Style.Padding.Vertical;

                //Actions
                if (showActions)
                {
                    foreach (var action in ModelElement.Actions)
                    {
                        var actionStr = action.GetActionString();
                        float stringHeight = drawer.MeasureOtherString(Style, actionStr,
                            innerBounds.Width).Height;
                        var linkBounds = new RectangleF(innerBounds.X, vLoc, innerBounds.Width,
                            stringHeight);

                        // Each action gets a field whose bounds and text bounds are both its
                        // measured row, marked selectable and moveable so it can be picked and
                        // edited on its own.
                        var linkedField = ConfirmField(action);
                        linkedField.Bounds = linkBounds;
                        linkedField.TextBounds = linkBounds;
                        linkedField.IsMoveable = linkedField.IsSelectable = true;

                        vLoc += linkBounds.Height;
                    }

                    vLoc += 5.0f; //Top separator
                }
            }
            else
            {
                // When nested elements exist, layout starts at the top of the inner bounds and is
                // not centered, leaving the rest of the box for the nested items.
                if (NestedElements.Count != 0)
                {
                    vLoc = innerBounds.Y;
                }

                //Vertical stereotypes
                CalculateStereotypesLayout(drawer, innerBounds, ref vLoc);

                //Name
                var nameHeight = drawer.MeasureNameString(Style, Name, innerBounds.Width).Height;
                NameBounds = new RectangleF(innerBounds.Left, vLoc, innerBounds.Width, nameHeight);
                vLoc += NameBounds.Height;

                //Tag values
                CalculateTaggedValues(drawer, innerBounds, ref vLoc);

                //Invariant
                var invariantHeight = drawer.MeasureNameString(Style, ModelElement.StateInvariant,
                    innerBounds.Width).Height;
                invariantBounds = new RectangleF(innerBounds.Left, vLoc, innerBounds.Width,
                    invariantHeight);
                vLoc += invariantHeight;

                if (NestedElements.Count == 0)
                {
                    //Padding with height of field and name
                    var offset = Math.Max((innerBounds.Bottom - vLoc) / 2f, 0);
                    NameBounds = DrawingUtils.OffsetRectangle(NameBounds, 0, offset);
                    invariantBounds.Offset(0, offset);

                    // Stereotype and tagged-value fields were placed before the offset was known,
                    // so they are shifted by the same amount; text bounds follow the moved bounds.
                    Fields.AsParallel().Where(x => x.Field is StereotypeField || x.Field is TaggedValueField)
                        .ForAll(x =>
                        {
                            x.Bounds = DrawingUtils.OffsetRectangle(x.Bounds, new PointF(0, offset));
                            x.TextBounds = x.Bounds;
                        });
                }

                cachedLayoutHash = GetLayoutHash();
                LayoutInvalidated = false;
            }

            // Runs after both branches; caching the hash again and clearing the flag keeps
            // DrawElement from recalculating on the next paint.
            ConfirmFieldLayout();

            cachedLayoutHash = GetLayoutHash();
            LayoutInvalidated = false;
        }

        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            // The name is tested before the invariant, so the name wins wherever the two boxes
            // overlap.
            if (NameBounds.Contains(location))
            {
                return GetNameField();
            }

            if (invariantBounds.Contains(location))
            {
                // The invariant has no field object of its own, so a new navigable field is built
                // on each hit.
                return new DiagramNavigableField(this, null, "Invariant", ModelElement.StateInvariant,
                    Rectangle.Round(invariantBounds));
            }

            // Anything else, such as action, stereotype or tagged-value fields, is resolved by the
            // base class.
            return base.GetFieldAtNormalized(location);
        }

        #endregion

        #region Diagram elements, nesting

        public override DiagramNavigableField GetNameField()
        {
            // The name is offered as a multi-line text field in the name font, so editing it can
            // wrap like the drawn name.
            return DiagramNavigableField.GetMultiLineTextField(this, null, "Name", Name,
                Rectangle.Round(NameBounds),
                    Style.NameStyle.Font, true);
        }

        public override DiagramNavigableField EditNextField(IElementEditor diagramControl,
                                                            DiagramNavigableField editedField, bool reverseOrder, bool nextSection)
        {
            // Navigation only handles action fields; any other edited field returns null and ends
            // navigation.
            if (editedField.FieldObject is UmlStateAction && editedField.Parent is ConcreteUmlState)
            {
                UmlState umlState = (UmlState)((ConcreteUmlState)editedField.Parent).ModelElement;
                // The position comes from the model's action list, the same order CalculateLayout
                // uses to stack the action rows.
                var currentIndex = umlState.Actions.IndexOf((UmlStateAction)editedField.FieldObject);

                //Not found
                if (currentIndex < 0)
                {
                    return null;
                }

                //Create new action
                if (currentIndex == umlState.Actions.Count - 1 && !reverseOrder)
                {
                    ParentDiagram.Project.Execute(new AddStateActionCommand((ConcreteUmlState)editedField.Parent, 
                        diagramControl));
                    return null;
                }

                //Next action
                if (reverseOrder)
                {
                    // Backwards from the first action stays on it, because Math.Max clamps the
                    // index to 0.
                    return editedField.Parent.GetField(umlState.Actions[Math.Max(currentIndex - 1, 0)]);
                }

                return editedField.Parent.GetField(umlState.Actions[currentIndex + 1]);
            }

            return null;
        }

        #endregion

        #region Other

        public override RectangleF GetContainerNestingArea()
        {
            // Nested items go below the lowest action row plus 5; with no action fields they go 5
            // below the name.
            if (Fields.Any(x => x.Field is UmlStateAction))
            {
                return RectangleF.FromLTRB(bounds.X,
                    Fields.Where(x => x.Field is UmlStateAction).Max(x => x.Bounds.Bottom) + 5.0f,
                    bounds.Right, bounds.Bottom);
            }
            return RectangleF.FromLTRB(bounds.X, NameBounds.Bottom + 5.0f, bounds.Right, bounds.Bottom);
        }

        public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true,
                                               int maxWidth = 0)
        {
            // A maxWidth of 0 means no limit was given, and 350 is used as the wrapping width.
            float mWidth = maxWidth == 0 ? 350 : maxWidth;

            // Starts from a minimum width of 60 and 5 of top spacing. Each measured part can only
            // widen the box, and each part adds its height.
            var boundsWidth = 60.0f;
            float width = 0;
            float boundsHeight = 5.0f;
            
            //Name
            var size = drawer.MeasureNameString(Style, GetDisplayedName(), mWidth);
            // Example: a name measuring 80 by 16 gives width 85, which beats 60, and raises the
            // height to 21.
            width = size.Width + 5.0f;

            if (width > boundsWidth)
            {
                boundsWidth = width;
            }

            boundsHeight += size.Height;

            //Invariant
            if (!string.IsNullOrWhiteSpace(ModelElement.StateInvariant))
            {
                // Measured with the brackets it is drawn with, and skipped when the invariant is
                // empty or whitespace.
                size = drawer.MeasureNameString(Style, "[" + ModelElement.StateInvariant + "]", mWidth);
                width = size.Width + 5.0f;

                if (width > boundsWidth)
                {
                    boundsWidth = width;
                }

                boundsHeight += size.Height;
            }

            //Vertical stereotypes
            boundsHeight += CalculateStereotypesAutoHeight(drawer, mWidth, ref boundsWidth);

            //Tagged values
            boundsHeight += CalculateTaggedValueAutoHeight(drawer, mWidth, ref boundsWidth);

            //Actions
            if (AreFieldsDisplayed && ModelElement.Actions.Count > 0)
            {
                foreach (var action in ModelElement.Actions)
                {
                    size = drawer.MeasureOtherString(Style, action.GetActionString(), mWidth);
                    // Action rows get 10 extra width instead of 5.
                    width = size.Width + 10.0f;

                    if (width > boundsWidth)
                    {
                        boundsWidth = width;
                    }

                    boundsHeight += size.Height;
                }

                // Adds the separator gap once after all action rows.
                boundsHeight += 5 + Style.Padding.Vertical;
            }

            // Keeps the current location and rounds width and height up to whole units after
            // adding the padding.
            return new RectangleF(Bounds.X, Bounds.Y,
                (int)Math.Ceiling(boundsWidth + Style.Padding.Horizontal),
                (int)Math.Ceiling(boundsHeight + Style.Padding.Vertical));
        }

        public override GraphicsPath GetOutlinePath()
        {
            // Outline matches the drawn rounded body, radius 15.
            return DrawingUtils.GetRoundRectPath(bounds, 15);
        }

        #endregion
    }
}
