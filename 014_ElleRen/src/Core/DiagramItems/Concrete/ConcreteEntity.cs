using System;
using ElleRen.Core.Projecting;
using System.Drawing;
using ElleRen.Core.Exceptions;
using ElleRen.Core.DiagramRendering;
using ElleRen.ProjectXml;
using ElleRen.Core.ProjectItemSelection;
using System.Windows.Forms;
using GarreTix.Common.TextRendering;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting.Stereotypes;
using TextStyle = ElleRen.Core.Projecting.TextStyle;

namespace ElleRen.Core.DiagramItems.Concrete
{
    /// <summary>
    /// Base for box-shaped entity shapes. It draws name text and stereotype icons and provides
    /// hit-testing for fields.
    /// </summary>
    [Serializable]
    public abstract partial class ConcreteEntity : ConcreteDiagramElement, IConcreteEntity
    {
        /// <summary>The Y of the line drawn under the name, set by the layout.</summary>
        protected float afterNameLineY;

        /// <summary>The part of the bounds that the element's shape covers; all of them unless a subclass says less.</summary>
        protected virtual RectangleF GetVisualArea()
        {
            return Bounds;
        }

        /// <summary>Stacks the shown stereotypes downward from y, each centred in the bounds, and moves y below them.</summary>
        protected void CalculateStereotypesLayout(DiagramDrawer drawer, RectangleF bounds, ref float y)
        {
            stereotypesBounds.Clear();
            if (!AreStereotypesDisplayed)
                return;
            foreach (Stereotype stereotype in Stereotypes)
            {
                SizeF size = drawer.MeasureStereotypeString(Style, "«" + stereotype?.Name + "»", bounds.Width);
                stereotypesBounds.Add(new RectangleF(bounds.Left + (bounds.Width - size.Width) / 2, y, size.Width, size.Height));
                y += size.Height;
            }
        }

        /// <summary>Centres the stereotypes, the name and the tagged values, stacked, in the element's inner bounds.</summary>
        protected ElleRen.Core.DiagramItems.Common.LayoutCalculationInfo CalculateStandardCenterLayout(DiagramDrawer drawer)
        {
            return CalculateStandardCenterLayout(drawer, GetVisualArea());
        }

        /// <summary>Centres the stereotypes, the name and the tagged values, stacked, in the given area less the padding.</summary>
        protected ElleRen.Core.DiagramItems.Common.LayoutCalculationInfo CalculateStandardCenterLayout(DiagramDrawer drawer, RectangleF area)
        {
            RectangleF inner = GarreTix.Common.Drawing.DrawingUtils.GetInnerBounds(area, Style.Padding);
            SizeF nameSize = drawer.MeasureNameString(Style, GetDisplayedName(), inner.Width, true);
            float y = 0;
            CalculateStereotypesLayout(drawer, inner, ref y);
            float stereotypesHeight = y;
            CalculateTaggedValues(drawer, inner, ref y);
            float top = inner.Top + Math.Max(0, (inner.Height - y - nameSize.Height) / 2);
            for (int i = 0; i < stereotypesBounds.Count; i++)
                stereotypesBounds[i] = GarreTix.Common.Drawing.DrawingUtils.OffsetRectangle(stereotypesBounds[i], 0, top);
            NameBounds = new RectangleF(inner.Left, top + stereotypesHeight, inner.Width, nameSize.Height);
            for (int i = 0; i < taggedValuesBounds.Count; i++)
                taggedValuesBounds[i] = GarreTix.Common.Drawing.DrawingUtils.OffsetRectangle(taggedValuesBounds[i], 0, top + nameSize.Height);
            afterNameLineY = NameBounds.Bottom;
            cachedLayoutHash = GetLayoutHash();
            LayoutInvalidated = false;
            return new ElleRen.Core.DiagramItems.Common.LayoutCalculationInfo(top + y + nameSize.Height);
        }

        /// <summary>Stacks the shown tagged values downward from y, each centred in the bounds, and moves y below them.</summary>
        protected void CalculateTaggedValues(DiagramDrawer drawer, RectangleF bounds, ref float y)
        {
            taggedValuesBounds.Clear();
            if (!AreTaggedValuesDisplayed || ModelElement == null)
                return;
            foreach (TaggedValue taggedValue in ModelElement.TaggedValues)
            {
                SizeF size = drawer.MeasureTaggedValueString(Style, taggedValue.ToString(), bounds.Width);
                taggedValuesBounds.Add(new RectangleF(bounds.Left + (bounds.Width - size.Width) / 2, y, size.Width, size.Height));
                y += size.Height;
            }
        }

        /// <summary>The bounds of the element's fixed fields, in the order of ModelElement.GetFixedFields().</summary>
        private readonly System.Collections.Generic.List<RectangleF> fixedFieldsBounds = new System.Collections.Generic.List<RectangleF>();

        /// <summary>Stacks the element's fixed fields ("caption = value") downward from y, left-aligned in the bounds less the padding, and moves y below them.</summary>
        protected void CalculateFixedFieldsLayout(DiagramDrawer drawer, RectangleF bounds, ref float y)
        {
            fixedFieldsBounds.Clear();
            if (!AreFieldsDisplayed || ModelElement == null)
                return;
            RectangleF inner = GarreTix.Common.Drawing.DrawingUtils.GetInnerBounds(bounds, Style.Padding);
            foreach (Fields.FixedField field in ModelElement.GetFixedFields())
            {
                SizeF size = drawer.MeasureString(Style.TextStyle, field.ToString(), inner.Width);
                fixedFieldsBounds.Add(new RectangleF(inner.Left, y, inner.Width, size.Height));
                y += size.Height;
            }
        }

        /// <summary>Draws the fixed fields where CalculateFixedFieldsLayout put them.</summary>
        protected void DrawFixedFields(DiagramDrawer drawer, DrawingParameters param)
        {
            if (!AreFieldsDisplayed || ModelElement == null)
                return;
            var fields = ModelElement.GetFixedFields();
            for (int i = 0; i < fields.Count && i < fixedFieldsBounds.Count; i++)
                drawer.DrawString(fields[i].ToString(), Style.TextStyle, fixedFieldsBounds[i]);
        }

        /// <summary>The name, after the element's custom ID when that is shown.</summary>
        public override string GetDisplayedName()
        {
            string name = base.GetDisplayedName();
            string customId = ModelElement?.CustomID;
            return IsCustomIdDisplayed && !string.IsNullOrEmpty(customId) ? customId + GetCustomIDSeparator() + name : name;
        }

        /// <summary>What stands between the custom ID and the name (a state puts the ID on a line of its own).</summary>
        protected virtual string GetCustomIDSeparator()
        {
            return " ";
        }

        /// <summary>Puts the name, measured in the inner bounds' width, at y and moves y below it; gives the name's height.</summary>
        protected virtual float CalculateNameBounds(DiagramDrawer drawer, RectangleF innerBounds, ref float y)
        {
            SizeF nameSize = drawer.MeasureNameString(Style, GetDisplayedName(), innerBounds.Width, true);
            NameBounds = new RectangleF(innerBounds.Left, y, innerBounds.Width, nameSize.Height);
            y += nameSize.Height;
            return nameSize.Height;
        }

        #region Abstract

        /// <summary>
        /// Child classes should save all their properties here.
        /// </summary>
        /// <param name="xw"></param>
        public abstract override void SaveDetails(SimXmlWriter xw);
        #endregion

        #region Ctors
        protected ConcreteEntity() { }

        public ConcreteEntity(ModelElement item)
            : base(item)
        {

        }

        public ConcreteEntity(ModelElement item, RectangleF bounds)
            : base(item, bounds)
        {

        }
        #endregion


        #region Drawing

        /// <summary>
        /// Draw name. In default style.
        /// </summary>
        /// <param name="drawer"></param>
        /// <param name="param"></param>
        /// <param name="text"></param>
        protected virtual void DrawElementText(DiagramDrawer drawer, DrawingParameters param, string text)
        {
            drawer.DrawString(text, Style.TextStyle, NameBounds);
        }

        /// <summary>
        /// Draw name. In given font stryle.
        /// </summary>
        /// <param name="drawer"></param>
        /// <param name="param"></param>
        /// <param name="text"></param>
        /// <param name="fontStyle"></param>
        protected virtual void DrawElementText(DiagramDrawer drawer, DrawingParameters param, string text, FontStyle fontStyle)
        {
            drawer.DrawString(text, TextStyle.WithDifferentFontStyle(Style.TextStyle, fontStyle), NameBounds);
        }

        /// <summary>Writes a text other than the name (a definition, a prompt ...) in the text style, in the given bounds.</summary>
        protected void DrawOtherText(DiagramDrawer drawer, DrawingParameters param, string text, RectangleF bounds)
        {
            drawer.DrawString(text, param.GetStyle(Style).TextStyle, bounds);
        }

        /// <summary>Writes a text other than the name in the name's style, in the given bounds.</summary>
        protected void DrawOtherTextInNameStyle(DiagramDrawer drawer, DrawingParameters param, string text, RectangleF bounds, StringFormat format)
        {
            drawer.DrawString(text, param.GetStyle(Style).NameStyle, bounds, format);
        }

        public override void DrawStereotypes(DiagramDrawer drawer, DrawingParameters param)
        {
            base.DrawStereotypes(drawer, param);

            if (PresentationStyle == PresentationStyle.StereotypeIcon && Stereotypes.Count > 0)
            {
                // Only the first stereotype picks the icon.
                StereotypeDefinition st = MetaModel.MetaModel.Instance.GetStereotype(
                    ModelElement.TypeName, Stereotypes[0]);

                if (st != null && st.Shape != null)
                    st.Shape.Draw(drawer, param, GetStereotypeIconArea(), this, true);
            }
        }

        private RectangleF GetStereotypeIconArea()
        {
            RectangleF bounds = NameBounds;
            // A 20×20 icon sits flush with the name area's top-right corner. For a name area whose
            // right edge is at 150, the icon starts at x = 130.
            return new RectangleF(bounds.Right - 20f, NameBounds.Top, 20f, 20f);
        }

        /// <summary>
        /// The name area takes precedence over stereotype areas when they overlap, and these over
        /// the laid-out fields (attributes, operations). A null result means no field was hit there.
        /// </summary>
        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            RectangleF nameBounds = NameBounds;
            int counter;

            if (nameBounds.Contains(location))
            {
                return GetNameField();
            }
            for (counter = 0; counter < stereotypesBounds.Count; counter++)
            {
                if (stereotypesBounds[counter].Contains(location))
                {
                    // stereotypesBounds and Stereotypes are indexed together, so the counter
                    // selects the matching stereotype.
                    return new DiagramNavigableField(this, null, "Stereotype", counter,
                        Stereotypes[counter], stereotypesBounds[counter], this.Style.StereotypeTextStyle.Font, false);
                }
            }

            return base.GetFieldAtNormalized(location);
        }

        protected virtual RectangleF GetIconBounds()
        {
            RectangleF bounds = Bounds;
            // A 16×16 icon in the top-right corner, inset by the padding, border width and a
            // 5-unit margin. With a right edge of 200, padding 4 and border 1, x = 200 − 4 − 1 − 5
            // − 16 = 174.
            return new RectangleF(
                bounds.Right - Style.Padding.Right - Style.Border.BorderWidth - 5f - 16f,
                bounds.Y + Style.Padding.Top + Style.Border.BorderWidth + 5f,
                16f, 16f);
        }
        #endregion
    }
}
