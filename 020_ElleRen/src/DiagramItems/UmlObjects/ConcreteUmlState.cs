using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using ElleRen.Visualisation;
using System.Drawing.Drawing2D;
using ElleRen.Utils;
using ElleRen.Projecting.Types;
using ElleRen.Projecting;
using System.Xml;
using ElleRen.DiagramItems.Concrete;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// This class represents a uml state drawn on the diagram, showing its name,
    /// state invariant and actions.
    /// </summary>
    [Serializable()]
    public class ConcreteUmlState : ConcreteEntity
    {
        /// <summary>
        /// An empty instance of the concrete uml state.  This c-tor is used by serialization.
        /// </summary>
        protected ConcreteUmlState()
        {
        }

        /// <summary>
        /// Creates an instance of the concrete uml state based on the uml state given.
        /// </summary>
        public ConcreteUmlState(UmlState umlState)
            : base(umlState)
        {
        }

        /// <summary>
        /// Creates an instance of the concrete uml state setting the bounds and uml state
        /// to the parameters given.
        /// </summary>
        public ConcreteUmlState(UmlState umlState, RectangleF bounds)
            : base(umlState, bounds)
        {
        }

        /// <summary>
        /// Returns a new rectangle that represents the default bounds.
        /// </summary>
        protected override RectangleF GetDefaultBounds()
        {
            // A new state defaults to 100 by 50 at the origin.
            return new RectangleF(0, 0, 100, 50);
        }

        #region Abstract Methods

        private RectangleF invariantBounds;
        private List<RectangleF> actionsBounds = new List<RectangleF>();
        /// <summary>
        /// Draws this diagram item using the diagram drawer and drawing parameters given.
        /// </summary>
        /// <param name="drawer">The diagram drawer to draw the item to.</param>
        /// <param name="param">The drawing parameters that highlight part of this item to
        /// called out as selected or hovered over.</param>
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // The layout is rebuilt when it is flagged invalid or when any value in GetLayoutHash
            // has changed since the last build.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            //Highlight
            if (param.IsSelected)
            {
                // The selection and hover outlines are drawn before the body, so the background
                // and border paint over their inner part.
                drawer.DrawRoundRectangle(drawer.SelectionPen, Bounds, 15);
            }
            if (param.IsHover)
            {
                drawer.DrawRoundRectangle(drawer.HoverPen, Bounds, 15);
            }

            //Convert to a path
            GraphicsPath path = DrawingUtils.GetRoundRectPath(bounds, 15);

            //Draw drop shadow, background and border
            drawer.DrawPathShadow(this, Style, path, bounds);
            drawer.DrawPathBackground(Style, path, bounds);
            drawer.DrawPathBorder(Style, path, bounds);

            //Clip this class so we don't step out of the bounds we were given.
            drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 2));
            
            // DiagramItem is cast to UmlState directly, so this draw code assumes the item is
            // built from a UmlState.
            UmlState t = (UmlState)DiagramItem;
            
            // String Formatting
            StringFormat f = new StringFormat();
            f.Alignment = StringAlignment.Center;
            f.LineAlignment = StringAlignment.Center;

            //Name
            drawer.DrawString(Name, Style.NameFont, Style.NameBrush, Rectangle.Round(nameBounds), f);

            //Invariants
            if (!String.IsNullOrEmpty(t.StateInvariant))
            {
                // The invariant is shown inside square brackets, so "x > 0" appears as "[x > 0]".
                drawer.DrawString("[" + t.StateInvariant + "]", Style.TextFont, Style.TextBrush, Rectangle.Round(invariantBounds), f);
            }

            //Actions (if any)
            // Show actions and separator
            if (showActions && t.Actions.Count != 0)
            {
                // The separator is drawn 5 units below the invariant, inside the 8-unit gap that
                // CalculateLayout leaves before the first action.
                drawer.DrawLine(Style.BorderPen,
                    invariantBounds.X, invariantBounds.Bottom + 5.0f,
                    invariantBounds.Right, invariantBounds.Bottom + 5.0f);

                for (int i = 0; i < t.Actions.Count; i++)
                {
                    // The hash counts only the number of actions, so this keeps actionsBounds[i]
                    // in step with the list before it is indexed.
                    if (t.Actions.Count != actionsBounds.Count)
                    {
                        CalculateLayout(drawer);
                    }
                    KeyValuePair<string, string> pair = t.Actions[i];
                    // The text uses the same "key / value" form that CalculateLayout measured.
                    drawer.DrawString(pair.Key + " / " + pair.Value, Style.TextFont, Style.TextBrush, Rectangle.Round(actionsBounds[i]), f);
                }
            }

            //Reset graphics clip to entire screen
            drawer.Graphics.ResetClip();
        }

        /// <summary>
        /// Saves the additional details about this diagram item that need to
        /// be exported to the given xml element.
        /// </summary>
        protected override void SaveDetails(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Sets additional properties about this diagram item that are loaded from the 
        /// xml element given.
        /// </summary>
        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        /// <summary>
        /// Loads the item details from the given xml element.
        /// </summary>
        protected override void LoadItemDetails(XElement elem)
        {
        }


        /// <summary>
        /// This method generates a hash with all of the relevant pieces of data
        /// to generate the layout for this object.
        /// </summary>
        protected override int GetLayoutHash()
        {
            // Summing the hash codes ignores their order, so two changes that cancel out would not
            // trigger a relayout.
            int hc = 0;

            hc += Name.GetHashCode();
            // Only the number of stereotypes counts here, not their text.
            hc += Stereotypes.Count.GetHashCode();
            hc += ShowStereotypes.GetHashCode();
            hc += ShowCustomId.GetHashCode();
            hc += ShowActions.GetHashCode();

            UmlState t = (UmlState)DiagramItem;
            // A null invariant adds nothing to the hash.
            if (t.StateInvariant != null)
            {
                hc += t.StateInvariant.GetHashCode();
            }
            // Edits to action text that keep the count unchanged do not change this hash.
            hc += t.Actions.Count.GetHashCode();

            return hc;
        }

        /// <summary>
        /// Calculates the layout of this class using the measure strings from the drawer.
        /// </summary>
        private void CalculateLayout(DiagramDrawer drawer)
        {
            UmlState t = (UmlState)DiagramItem;

            // With actions shown, the parts are stacked from the top of the bounds; otherwise the
            // stack is built from 0 and then centered vertically.
            if (showActions && t.Actions.Count != 0)
            {
                //Top of the staircase
                float nextTop = bounds.Y;

                //Add Stereotypes
                if (ShowStereotypes)
                {
                    if (stereotypesBounds.Count != 0)
                    {
                        stereotypesBounds.Clear();
                    }
                    // The capacity is set after the clear so it matches the number of stereotypes
                    // to measure.
                    this.stereotypesBounds.Capacity = Stereotypes.Count;
                    for (int i = 0; i < Stereotypes.Count; i++)
                    {
                        SizeF s = drawer.MeasureStereotypeString(Style, "«" + Stereotypes[i] + "»", bounds.Width);
                        float h = s.Height;
                        RectangleF r = new RectangleF(bounds.Left, nextTop, bounds.Width, h);
                        stereotypesBounds.Add(r);
                        nextTop += h;
                    }
                }
                else if (stereotypesBounds.Count != 0)
                {
                    stereotypesBounds.Clear();
                }

                // Each part takes the full width and its measured height, and nextTop moves down
                // by that height.
                SizeF nameSize = drawer.MeasureNameString(Style, Name, bounds.Width);
                float nameHeight = nameSize.Height;
                nameBounds = new RectangleF(bounds.Left, nextTop, bounds.Width, nameHeight);
                nextTop += nameBounds.Height;

                // The invariant is measured with the name style even when it is empty, so it still
                // reserves a row.
                SizeF invSize = drawer.MeasureNameString(Style, t.StateInvariant, bounds.Width);
                float invHeight = invSize.Height;
                invariantBounds = new RectangleF(bounds.Left, nextTop, bounds.Width, invHeight);
                nextTop += invariantBounds.Height;

                //Add space between state name and list of actions
                nextTop += 8.0f;

                if (showActions)
                {
                    if (actionsBounds.Count != 0)
                    {
                        actionsBounds.Clear();
                    }
                    this.actionsBounds.Capacity = t.Actions.Count;

                    //Add Actions
                    for (int i = 0; i < t.Actions.Count; i++)
                    {
                        KeyValuePair<string, string> pair = t.Actions[i];
                        string action = pair.Key + " / " + pair.Value;

                        SizeF s = drawer.MeasureOtherString(Style, action, bounds.Width);
                        float h = s.Height;

                        RectangleF r = new RectangleF(bounds.X, nextTop, bounds.Width, h);
                        actionsBounds.Add(r);
                        nextTop += r.Height;
                    }
                    // Leaves 5 units of space below the last action.
                    nextTop += 5.0f;
                }
                else if (actionsBounds.Count != 0)
                {
                    actionsBounds.Clear();
                }
            }
            else
            {
                //Top of the staircase
                float nextTop = 0;

                //Add Stereotypes
                if (ShowStereotypes)
                {
                    if (stereotypesBounds.Count != 0)
                    {
                        stereotypesBounds.Clear();
                    }

                    this.stereotypesBounds.Capacity = Stereotypes.Count;
                    for (int i = 0; i < Stereotypes.Count; i++)
                    {
                        SizeF s = drawer.MeasureStereotypeString(Style, "«" + Stereotypes[i] + "»", bounds.Width);
                        float h = s.Height;
                        RectangleF r = new RectangleF(bounds.Left, nextTop, bounds.Width, h);
                        stereotypesBounds.Add(r);
                        nextTop += h;
                    }
                }
                else if (stereotypesBounds.Count != 0)
                {
                    stereotypesBounds.Clear();
                }

                SizeF nameSize = drawer.MeasureNameString(Style, Name, bounds.Width);
                float nameHeight = nameSize.Height;
                nameBounds = new RectangleF(bounds.Left, nextTop, bounds.Width, nameHeight);
                nextTop += nameBounds.Height;

                float invHeight = drawer.MeasureNameString(Style, t.StateInvariant, bounds.Width).Height;
                invariantBounds = new RectangleF(bounds.Left, nextTop, bounds.Width, invHeight);
                nextTop += invariantBounds.Height;

                //Center in the bounds of the item on the diagram
                float offset = (float)Math.Max((bounds.Height - nextTop) / 2f, 0) + bounds.Top;
                nameBounds.Offset(0, offset);
                invariantBounds.Offset(0, offset);
                for (int i = 0; i < stereotypesBounds.Count; i++)
                {
                    stereotypesBounds[i] = DrawingUtils.OffsetRectangle(stereotypesBounds[i], new PointF(0, offset));
                }

                // Saves the hash and clears the flag so the next Draw does not lay out again.
                this.cachedLayoutHash = GetLayoutHash();
                this.LayoutInvalidated = false;
            }

            //Update the layout hash
            this.cachedLayoutHash = GetLayoutHash();
            this.LayoutInvalidated = false;
        }
        #endregion

        /// <summary>
        /// Returns the field of the diagram item at the point given.
        /// </summary>
        /// <param name="location">The point on the diagram this
        /// item is.</param>
        public override DiagramItemField GetFieldAt(Point location)
        {
            UmlState t = (UmlState)DiagramItem;
            // The fields are checked in order: name, invariant, stereotypes, then actions. The
            // first rectangle that contains the point wins.
            if (nameBounds.Contains(location))
            {
                return new DiagramItemField(this, "Name", Name, Rectangle.Round(nameBounds));
            }
            if (invariantBounds.Contains(location))
            {
                return new DiagramItemField(this, "Invariant", t.StateInvariant, Rectangle.Round(invariantBounds));
            }
            for (int i = 0; i < stereotypesBounds.Count; i++)
            {
                RectangleF r = stereotypesBounds[i];
                if (r.Contains(location))
                {
                    return new DiagramItemField(this, "Stereotype", i, Stereotypes[i], stereotypesBounds[i]);
                }
            }
            for (int i = 0; i < actionsBounds.Count; i++)
            {
                if (actionsBounds[i].Contains(location))
                {
                    // This value has no spaces around the slash, unlike the drawn text, so
                    // SetField splits it back into a clean key and value.
                    return new DiagramItemField(this, "Action", i, t.Actions[i].Key + "/" + t.Actions[i].Value, actionsBounds[i]);
                }
            }
            // Returns null when the point is outside every field.
            return null;
        }
        /// <summary>
        /// Sets the value to a Field of this diagram item.
        /// </summary>
        /// <param name="field">Field of the diagram item to set.</param>
        /// <param name="newValue">New string value to set the property to.</param>
        /// <returns></returns>
        public override bool SetField(DiagramItemField field, string newValue)
        {
            switch (field.Name)
            {
                case "Name": Name = newValue; return true;
                case "Stereotype": Stereotypes[field.Index] = newValue; return true;
                case "Invariant":
                    {
                        UmlState t = (UmlState)DiagramItem;
                        t.StateInvariant = newValue;
                        return true;
                    }
                case "Action":
                    {
                        UmlState t = (UmlState)DiagramItem;
                        // Only the first slash separates the key from the value, and any text
                        // after a second slash is dropped. So "a/b/c" becomes key "a" and value
                        // "b".
                        string[] splitArray = newValue.Split('/');
                        if (splitArray.Length == 1)
                        {
                            // Input with no slash becomes the key, with an empty value.
                            t.Actions[field.Index] = new KeyValuePair<string, string>(splitArray[0], "");
                        }
                        else if (splitArray.Length >= 2)
                        {
                            t.Actions[field.Index] = new KeyValuePair<string, string>(splitArray[0], splitArray[1]);
                        }
                        return true;
                    }
            }
            // A field name that is not handled here reports false and changes nothing.
            return false;
        }

        /// <summary>
        /// Determines whether the actions are shown for the state or not.
        /// </summary>
        private bool showActions = true;
        /// <summary>
        /// Determines whether the actions are shown for the state or not.
        /// </summary>
        public bool ShowActions
        {
            get { return showActions; }
            set { showActions = value; }
        }
    }
}
