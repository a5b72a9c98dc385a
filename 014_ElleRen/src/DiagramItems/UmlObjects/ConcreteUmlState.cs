/*
 * Draws a UML state as a rounded rectangle holding optional stereotypes, the name, an optional
 * bracketed invariant and, when enabled, a separated list of actions shown as key / value.
 * CalculateLayout measures these texts into cached rectangles, which Draw paints and GetFieldAt
 * hit-tests. Draw reruns the layout when it is flagged invalid or when GetLayoutHash no longer
 * matches the cached hash. GetFieldAt names the text under a point, and SetField writes an edited
 * value back to the state or the item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Utils;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// Concrete item representing a <see cref="UmlState"/>.
    /// </summary>
    [Serializable]
    public class ConcreteUmlState : ConcreteEntity
    {
        #region Fields...
        /// <summary>
        /// One rectangle per action, in the same order as the state's Actions list; Draw and
        /// GetFieldAt index both lists with the same i.
        /// </summary>
        List<RectangleF> actionsBounds = new List<RectangleF>();
        RectangleF invariantBounds;
        /// <summary>
        /// Defaults to showing actions; the flag is part of the layout hash, so toggling it causes
        /// a new layout on the next draw.
        /// </summary>
        bool showActions = true;
        #endregion

        #region Construction...
        /// <summary>
        /// Initializes a new instance of the <see cref="ConcreteUmlState"/> class with default values.
        /// </summary>
        protected ConcreteUmlState()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ConcreteUmlState"/> 
        /// class with a specific <see cref="UmlState"/>.
        /// </summary>
        /// <param name="item">The <see cref="UmlState"/>.</param>
        public ConcreteUmlState(UmlState item)
            : base(item)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ConcreteUmlState"/> 
        /// class with a specific <see cref="UmlState"/> and bounds.
        /// </summary>
        /// <param name="item">The <see cref="UmlState"/>.</param>
        /// <param name="bounds">Bounds for <see cref="ConcreteUmlState"/>.</param>
        public ConcreteUmlState(UmlState item, RectangleF bounds)
            : base(item, bounds)
        {
        }
        /// <summary>
        /// Gets or sets a value indicating whether to show actions.
        /// </summary>
        /// <value><c>true</c> if show actions; otherwise, <c>false</c>.</value>
        public bool ShowActions
        {
            get { return this.showActions; }
            set { this.showActions = value; }
        }

        #endregion

        #region Abstract implementation...
        protected override RectangleF GetDefaultBounds()
        {
            // A new state with no given bounds is 100 wide and 50 high at the origin.
            return new RectangleF(0, 0, 100, 50);
        }
        /// <summary>
        /// Draws this instance into the specified drawer.
        /// </summary>
        /// <param name="drawer">The <see cref="DiagramDrawer"/>.</param>
        /// <param name="param">The other <see cref="DrawingParameters"/>.</param>
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // Layout is redone only when it is flagged invalid or when a value in GetLayoutHash
            // has changed since the last layout.
            if (this.LayoutInvalidated ||
                cachedLayoutHash != GetLayoutHash())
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
            // Uses the same radius of 15 as the outlines, so the shadow, fill and border follow
            // the selection shape.
            GraphicsPath roundRectPath =
                DrawingUtils.GetRoundRectPath(bounds, 15);

            drawer.DrawPathShadow(this, Style, roundRectPath, bounds);
            drawer.DrawPathBackground(Style, roundRectPath, bounds);
            drawer.DrawPathBorder(Style, roundRectPath, bounds);

            // Clips to the bounds grown by 2 after conversion to screen coordinates, so long texts
            // are cut at the shape's edge. The ResetClip at the end must stay, or later items
            // would be clipped too.
            drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(
                new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 2));

            UmlState umlState = (UmlState)DiagramItem;

            // format the strings
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            // draw the texts..
            drawer.DrawString(this.Name, Style.NameFont, Style.NameBrush, 
                Rectangle.Round(this.nameBounds), sf);
            // A null or empty invariant draws nothing, but its rectangle from the layout is still
            // used to place the separator line.
            if (!String.IsNullOrEmpty(umlState.StateInvariant))
            {
                drawer.DrawString("[" + umlState.StateInvariant + "]", Style.TextFont, 
                    Style.TextBrush, Rectangle.Round(this.invariantBounds), sf);
            }
            // Actions are drawn only when enabled and present, the same condition under which
            // CalculateLayout measures their rectangles.
            if (this.showActions && umlState.Actions.Count > 0)
            {
                // The separator sits 5 units below the invariant's rectangle, inside the 8-unit
                // gap CalculateLayout leaves there.
                drawer.DrawLine(Style.BorderPen,
                    this.invariantBounds.X, this.invariantBounds.Bottom + 5,
                    this.invariantBounds.Right, this.invariantBounds.Bottom + 5);

                for (int i = 0; i < umlState.Actions.Count; i++)
                {
                    // If actions were added or removed since the last layout, the rectangles are
                    // measured again before actionsBounds[i] is read, which keeps the index in
                    // range.
                    if (umlState.Actions.Count != this.actionsBounds.Count)
                    {
                        CalculateLayout(drawer);
                    }
                    KeyValuePair<string, string> action = umlState.Actions[i];
                    drawer.DrawString(action.Key + " / " + action.Value, Style.TextFont,
                        Style.TextBrush, Rectangle.Round(this.actionsBounds[i]), sf);
                }
            }
            drawer.Graphics.ResetClip();
        }

        protected override void SaveDetails(XmlTextWriter xw)
        {
        }
        protected override void SetDetailsFromXElement(XElement elem)
        {
        }
        protected override void LoadItemDetails(XElement elem)
        {
        }
        protected override int GetLayoutHash()
        {
            // Sums the hashes of the values that change the layout. Only the counts of stereotypes
            // and actions enter, so editing the text of an existing one leaves the hash unchanged;
            // a null invariant adds nothing.
            int hash = 0;
            hash += this.Name.GetHashCode();
            hash += this.Stereotypes.Count.GetHashCode();
            hash += this.ShowStereotypes.GetHashCode();
            hash += this.ShowCustomId.GetHashCode();
            hash += this.ShowActions.GetHashCode();
            UmlState umlState = (UmlState)DiagramItem;
            if (umlState.StateInvariant != null) hash += umlState.StateInvariant.GetHashCode();
            hash += umlState.Actions.Count.GetHashCode();
            return hash;
        }

        private void CalculateLayout(DiagramDrawer drawer)
        {
            UmlState umlState = (UmlState)DiagramItem;
            // There are two layouts: with visible actions, the texts are stacked down from the top
            // edge; otherwise they are stacked from zero and then centred vertically.
            if (this.showActions && umlState.Actions.Count > 0)
            {
                // The stacking order from the top is stereotypes, name, invariant, an 8-unit gap,
                // then one rectangle per action and a 5-unit gap.
                float top = this.bounds.Y;
                if (this.ShowStereotypes)
                {
                    if (this.stereotypesBounds.Count > 0) this.stereotypesBounds.Clear();
                    this.stereotypesBounds.Capacity = this.Stereotypes.Count;
                    for (int i = 0; i < this.Stereotypes.Count; i++)
                    {
                        // Each stereotype is measured as it would appear in guillemets, limited to
                        // the item's width.
                        float stereoHeight = drawer.MeasureStereotypeString(Style,
                            "«" + this.Stereotypes[i] + "»", this.bounds.Width).Height;
                        RectangleF stereotypeBounds = new RectangleF(this.bounds.Left, top, 
                            this.bounds.Width, stereoHeight);
                        this.stereotypesBounds.Add(stereotypeBounds);
                        top += stereoHeight;
                    }
                }
                else
                {
                    if (this.stereotypesBounds.Count > 0) this.stereotypesBounds.Clear();
                }
                float nameHeight = drawer.MeasureNameString(Style, this.Name, this.bounds.Width).Height;
                this.nameBounds = new RectangleF(this.bounds.Left, top, this.bounds.Width, nameHeight);
                top += this.nameBounds.Height;

                float height = drawer.MeasureNameString(Style, umlState.StateInvariant, 
                    this.bounds.Width).Height;
                this.invariantBounds = new RectangleF(this.bounds.Left, top, this.bounds.Width, height);
                top += height;

                // add some room for the splitter line --------
                top += 8;

                if (this.showActions)
                {
                    if (this.actionsBounds.Count > 0) this.actionsBounds.Clear();
                    this.actionsBounds.Capacity = umlState.Actions.Count;
                    for (int i = 0; i < umlState.Actions.Count; i++)
                    {
                        KeyValuePair<string, string> action = umlState.Actions[i];
                        string actionString = action.Key + " / " + action.Value;
                        float actionHeight = drawer.MeasureOtherString(Style, 
                            actionString, this.bounds.Width).Height;
                        RectangleF actionBounds = new RectangleF(this.bounds.X, top, 
                            this.bounds.Width, actionHeight);
                        this.actionsBounds.Add(actionBounds);
                        top += actionBounds.Height;
                    }
                    // add some room for the splitter line -------
                    top += 5;
                }
                else
                {
                    if (this.actionsBounds.Count > 0) this.actionsBounds.Clear();
                }
            }
            else
            {
                // Rectangles are built relative to zero, so the total height in top is known
                // before centring.
                float top = 0;
                if (this.ShowStereotypes)
                {
                    if (this.stereotypesBounds.Count > 0) this.stereotypesBounds.Clear();
                    this.stereotypesBounds.Capacity = this.Stereotypes.Count;
                    for (int i = 0; i < this.Stereotypes.Count; i++)
                    {
                        float stereoHeight = drawer.MeasureStereotypeString(Style,
                            "«" + this.Stereotypes[i] + "»", this.bounds.Width).Height;
                        RectangleF stereotypeBounds = new RectangleF(this.bounds.Left, top, 
                            this.bounds.Width, stereoHeight);
                        this.stereotypesBounds.Add(stereotypeBounds);
                        top += stereoHeight;
                    }
                }
                else
                {
                    if (this.stereotypesBounds.Count > 0) this.stereotypesBounds.Clear();
                }
                float nameHeight = drawer.MeasureNameString(Style, this.Name, this.bounds.Width).Height;
                this.nameBounds = new RectangleF(this.bounds.Left, top, 
                    this.bounds.Width, nameHeight);
                top += this.nameBounds.Height;

                float height = drawer.MeasureNameString(Style, umlState.StateInvariant, 
                    this.bounds.Width).Height;
                this.invariantBounds = new RectangleF(this.bounds.Left, top, this.bounds.Width, height);
                top += height;

                // Half the free height moves the block to the middle. With bounds at Y 40 and
                // height 50, no stereotypes, a name height of 16 and an invariant height of 14,
                // top is 30 and difference is 10, so the name lands at 50 and the invariant at 66.
                // Taller content gets a difference of 0 and starts at the top edge.
                float difference = (float)Math.Max((this.bounds.Height - top) / 2f, 0);

                this.nameBounds.Offset(0, difference + this.bounds.Top);
                this.invariantBounds.Offset(0, difference + this.bounds.Top);
                for (int i = 0; i < this.stereotypesBounds.Count; i++)
                {
                    // RectangleF is a struct, so the shifted copy must be stored back into the
                    // list.
                    this.stereotypesBounds[i] =
                        DrawingUtils.OffsetRectangle(this.stereotypesBounds[i], 
                        new PointF(0, difference + this.bounds.Top));
                }

                this.cachedLayoutHash = GetLayoutHash();
                this.LayoutInvalidated = false;
            }
            // Recording the hash and clearing the flag stops Draw from laying out again until
            // something changes.
            this.cachedLayoutHash = GetLayoutHash();
            this.LayoutInvalidated = false;
        }


        public override DiagramItemField GetFieldAt(Point location)
        {
            UmlState umlState = (UmlState)DiagramItem;
            // Tested in the order name, invariant, stereotypes, actions; the first rectangle that
            // contains the point wins, and null means there is no editable text there.
            if (nameBounds.Contains(location))
            {
                return new DiagramItemField(this, "Name", this.Name, Rectangle.Round(nameBounds));
            }
            if (invariantBounds.Contains(location))
            {
                return new DiagramItemField(this, "Invariant", umlState.StateInvariant, 
                    Rectangle.Round(invariantBounds));
            }
            for (int i = 0; i < stereotypesBounds.Count; i++)
            {
                RectangleF rect = stereotypesBounds[i];
                if (rect.Contains(location))
                {
                    return new DiagramItemField(this, "Stereotype",
                        i, Stereotypes[i], stereotypesBounds[i]);
                }
            }
            for (int i = 0; i < actionsBounds.Count; i++)
            {
                if (actionsBounds[i].Contains(location))
                {
                    // The action is offered as Key/Value with a bare slash, the form that SetField
                    // splits back apart.
                    return new DiagramItemField(this, "Action", i, 
                        umlState.Actions[i].Key + "/" + umlState.Actions[i].Value, 
                        actionsBounds[i]);
                }
            }
            return null;
        }

        public override bool SetField(DiagramItemField field, string newValue)
        {
            // Unknown field names return false; known ones write the value and return true.
            switch (field.Name)
            {
                case "Name":
                    Name = newValue;
                    return true;
                case "Stereotype":
                    // Index is the position found by GetFieldAt, so the list must not change
                    // between the two calls.
                    Stereotypes[field.Index] = newValue;
                    return true;
                case "Invariant":
                    UmlState umlState = (UmlState)DiagramItem;
                    umlState.StateInvariant = newValue;
                    return true;
                case "Action":
                    UmlState umlState2 = (UmlState)DiagramItem;
                    // Splits on every slash: "entry/doIt" becomes key entry and value doIt,
                    // "a/b/c" keeps only a and b, and text without a slash becomes the key with an
                    // empty value.
                    string[] actionParts = newValue.Split('/');
                    if (actionParts.Length == 1)
                    {
                        umlState2.Actions[field.Index] = new KeyValuePair<string, string>(actionParts[0], "");
                    }
                    else if (actionParts.Length >= 2)
                    {
                        umlState2.Actions[field.Index] = new KeyValuePair<string, string>(actionParts[0], actionParts[1]);
                    }
                    return true;
            }
            return false;
        }
        #endregion
    }
}
