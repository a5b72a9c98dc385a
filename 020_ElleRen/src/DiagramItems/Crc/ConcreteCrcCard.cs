/*
 * Lays out and draws a CRC card as a name strip, a superclass row, wrapped subclass rows, and a
 * lower area split into responsibilities on the left and collaborators on the right.
 * CalculateLayout measures each string with the drawer and stores the resulting rectangles in the
 * bounds fields. Draw reuses those rectangles and recomputes them when LayoutInvalidated is set,
 * when the layout hash changes, or when a list's count no longer matches its cached rectangles.
 * GetFieldAt hit-tests the same cached rectangles, so its answers reflect the last layout computed
 * during Draw. SetField writes edited text back to the CrcCard using the field name and index that
 * GetFieldAt produced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Projecting;
using ElleRen.Utils;
using ElleRen.Visualisation;
using System.Xml.Serialization;

namespace ElleRen.DiagramItems.Crc
{
    /// <summary>
    /// Represents concrete view of the <see cref="CrcCard"/> class.
    /// </summary>
    [Serializable]
    public class ConcreteCrcCard : ConcreteDiagramItem
    {
        /// <summary>
        /// Caption rectangles for the fixed "Superclass:" and "Subclasses:" labels, always 100
        /// units wide at the card's left edge.
        /// </summary>
        private RectangleF superclassLabelBounds;
        private RectangleF subclassesLabelBounds;

        /// <summary>
        /// Y of the horizontal divider above the two lower columns; it is also the top of both the
        /// responsibility and collaborator stacks.
        /// </summary>
        private float fourthPartitionY;

        /// <summary>
        /// Rectangle for the superclass name, placed 100 units right of the left edge so it follows
        /// its caption.
        /// </summary>
        private RectangleF superClassBounds;
        /// <summary>
        /// Parallel to crcItem.SubClasses by index; Draw and GetFieldAt read SubClasses[i] with the
        /// same i.
        /// </summary>
        private List<RectangleF> subClassesBounds = new List<RectangleF>();

        /// <summary>
        /// Collaborator and responsibility rectangles are kept in the same order as
        /// crcItem.Collaborators and crcItem.Responsibilities.
        /// </summary>
        private List<RectangleF> collaboratorsBounds = new List<RectangleF>();
        private List<RectangleF> responsibilitiesBounds = new List<RectangleF>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcreteCrcCard"/> class.
        /// </summary>
        protected ConcreteCrcCard() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcreteCrcCard"/> class with specified parameters.
        /// </summary>
        /// <param name="item">The item.</param>
        public ConcreteCrcCard(AbstractDiagramItem item)
            : base(item)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcreteCrcCard"/> class with specified parameters.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="bounds">The bounds.</param>
        public ConcreteCrcCard(AbstractDiagramItem item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        /// <summary>
        /// Gets the default bounds.
        /// </summary>
        /// <returns></returns>
        protected override RectangleF GetDefaultBounds()
        {
            // A new card is 300 by 200 at the origin.
            return new RectangleF(0, 0, 300, 200);
        }

        /// <summary>
        /// Draws this item using specified drawer and parameters.
        /// </summary>
        /// <param name="drawer">A drawer to the diagram.</param>
        /// <param name="param">The parameters.</param>
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // The hash covers the name, stereotype count, display flags and the responsibility and
            // collaborator counts, so editing any of these forces a new layout before drawing.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
                // Selection and hover outlines are drawn at the rounded bounds before the card
                // body.
                drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(Bounds));
            }

            if (param.IsHover)
            {
                drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(Bounds));
            }

            drawer.DrawRectangleShadow(this, Style, bounds);

            drawer.DrawRectangleBackground(Style, bounds);
            drawer.DrawRectangleBorder(Style, bounds);

            DrawName(drawer, param);

            // CalculateLayout leaves an 8-unit gap below the name, so a divider 4 below the name's
            // bottom sits in the middle of that gap.
            drawer.DrawLine(Style.BorderPen, Bounds.Left, nameBounds.Bottom + 4, Bounds.Right, nameBounds.Bottom + 4);

            CrcCard crcItem = (CrcCard)DiagramItem;
            // The caption is drawn even when there is no superclass; only the value is skipped.
            drawer.DrawString("Superclass:", Style.TextFont, Style.TextBrush, superclassLabelBounds, DiagramDrawer.LeftAlignmentFormat);
            CrcCollaborator superClass = crcItem.SuperClass;
            if (superClass != null)
            {
                drawer.DrawString(superClass.Name, Style.TextFont, Style.TextBrush, superClassBounds, DiagramDrawer.LeftAlignmentFormat);
            }

            drawer.DrawString("Subclasses:", Style.TextFont, Style.TextBrush, subclassesLabelBounds, DiagramDrawer.LeftAlignmentFormat);
            // The layout hash does not include the subclass count, so this count check keeps
            // subClassesBounds[i] in range for the loop below.
            if (crcItem.SubClasses.Count != subClassesBounds.Count)
            {
                CalculateLayout(drawer);
            }
            for (int i = 0; i < crcItem.SubClasses.Count; i++)
			{
                CrcCollaborator subClassItem = crcItem.SubClasses[i];
                // Each subclass is drawn with a trailing comma, the same text CalculateLayout
                // measured for it.
                drawer.DrawString(subClassItem.Name + ",", Style.TextFont, Style.TextBrush, subClassesBounds[i], DiagramDrawer.LeftAlignmentFormat);
			}

            drawer.DrawLine(Style.BorderPen, Bounds.Left, fourthPartitionY, Bounds.Right, fourthPartitionY);
            // Vertical divider at the card's horizontal middle, running from fourthPartitionY to
            // the bottom; for a width of 300 it sits at Left + 150.
            drawer.DrawLine(Style.BorderPen, Bounds.Left + Bounds.Width / 2, fourthPartitionY, Bounds.Left + Bounds.Width / 2, Bounds.Bottom);

            // The same count check is repeated per list so indexing responsibilitiesBounds and
            // collaboratorsBounds cannot run past their ends.
            if (crcItem.Responsibilities.Count != responsibilitiesBounds.Count)
            {
                CalculateLayout(drawer);
            }
            for (int i = 0; i < crcItem.Responsibilities.Count; i++)
            {
                string response = crcItem.Responsibilities[i];
                drawer.DrawString(response, Style.TextFont, Style.TextBrush, responsibilitiesBounds[i], DiagramDrawer.LeftAlignmentFormat);
            }

            if (crcItem.Collaborators.Count != collaboratorsBounds.Count)
            {
                CalculateLayout(drawer);
            }
            for (int i = 0; i < crcItem.Collaborators.Count; i++)
            {
                CrcCollaborator collaborator = crcItem.Collaborators[i];
                drawer.DrawString(collaborator.Name, Style.TextFont, Style.TextBrush, collaboratorsBounds[i], DiagramDrawer.LeftAlignmentFormat);
            }
        }

        /// <summary>
        /// Gets the layout hash.
        /// </summary>
        /// <returns></returns>
        protected override int GetLayoutHash()
        {
            // Hash codes are summed, so the result depends on the values but not on the order they
            // are added.
            int hash = 0;

            hash += Name.GetHashCode();
            hash += Stereotypes.Count.GetHashCode();
            hash += ShowStereotypes.GetHashCode();
            hash += ShowCustomId.GetHashCode();
            CrcCard crcCard = (CrcCard)DiagramItem;
            hash += crcCard.Responsibilities.Count.GetHashCode();
            hash += crcCard.Collaborators.Count.GetHashCode();

            return hash;
        }

        /// <summary>
        /// Walks top to bottom, advancing calculatedY through the name, the superclass row, the
        /// subclass rows and the two columns, and refreshes every cached rectangle used by Draw and
        /// GetFieldAt.
        /// </summary>
        private void CalculateLayout(DiagramDrawer drawer)
        {
            // calculating y starting position
            float calculatedY = bounds.Y;
            float calculatedX = bounds.X;

            // resp and coll have exactly same width
            float rwidth = bounds.Width / 2.0f - 8.0f;

            // The name is measured against the full card width and its rectangle spans the whole
            // card.
            SizeF nameSize = drawer.MeasureNameString(Style, Name, bounds.Width);
            float nameStringHeight = nameSize.Height;
            nameBounds = new RectangleF(bounds.Left, calculatedY, bounds.Width, nameStringHeight);
            calculatedY += nameBounds.Height;

            calculatedY += 8.0f;

            CrcCard crcItem = (CrcCard)DiagramItem;
            // The superclass text starts with a space, so with no superclass a single space is
            // measured and the row still receives a height.
            string superClassParsed = " ";
            if (crcItem.SuperClass != null)
            {
                superClassParsed += crcItem.SuperClass.Name;
            }
            SizeF superClassSize = drawer.MeasureNameString(Style, superClassParsed, bounds.Width);
            float generalizationContent = superClassSize.Height;

            // For a 300-wide card the value rectangle starts at Left + 100 and is 200 wide, beside
            // a 100-wide caption.
            superClassBounds = new RectangleF(bounds.Left + 100, calculatedY, bounds.Width - 100, generalizationContent);
            superclassLabelBounds = new RectangleF(bounds.Left, calculatedY, 100, generalizationContent);

            calculatedY += superClassBounds.Height;
            calculatedY += 8.0f;

            // The subclass caption reuses the superclass row height.
            subclassesLabelBounds = new RectangleF(bounds.Left, calculatedY, 100, generalizationContent);
            subClassesBounds.Clear();

            // currentX is an offset from the left edge. Starting at 100 places the first subclass
            // after its caption; when the next item would pass the card width, it wraps to offset
            // 50 one item-height lower. Example: width 300, widths 120 and 100: the first goes at
            // 100 (currentX becomes 220), the second needs 320 > 300, so it wraps to 50.
            float currentX = 100f;
            foreach (CrcCollaborator subClassItem in crcItem.SubClasses)
            {
                string subClassText;
                if (crcItem.SubClasses != null)
                {
                    subClassText = subClassItem.Name + ",";
                }
                else
                {
                    subClassText = "";
                }

                SizeF measuredSubClass = drawer.MeasureNameString(Style, subClassText, bounds.Width);

                if (currentX + measuredSubClass.Width > bounds.Width)
                {
                    currentX = 50;
                    calculatedY += measuredSubClass.Height;
                }
                
                subClassesBounds.Add(new RectangleF(bounds.Left + currentX, calculatedY, measuredSubClass.Width, measuredSubClass.Height));
                currentX += measuredSubClass.Width;
            }

            // Moves below the last subclass row using the superclass row height, then adds an
            // 8-unit gap before the columns.
            calculatedY += superClassBounds.Height;
            calculatedY += 8.0f;

            // left contains responsibilities, right contains collaborators

            fourthPartitionY = calculatedY;

            // starting y, will be reused
            float fourthStartY = calculatedY;
            {
                // left partition
                float tempY = fourthStartY; // y was fourth's start

                // Clearing first matters: setting Capacity below the current Count throws
                // ArgumentOutOfRangeException.
                if (responsibilitiesBounds.Count != 0)
                    responsibilitiesBounds.Clear();
                responsibilitiesBounds.Capacity = crcItem.Responsibilities.Count;
                for (int i = 0; i < crcItem.Responsibilities.Count; i++)
                {
                    string responsibility = crcItem.Responsibilities[i];
                    // Height is measured at the full card width, while the stored rectangle uses
                    // the column width rwidth.
                    SizeF responsibilitySize = drawer.MeasureOtherString(Style, responsibility, bounds.Width);
                    float height = responsibilitySize.Height;
                    RectangleF responseBounds = new RectangleF(calculatedX, fourthStartY, rwidth, height);
                    responsibilitiesBounds.Add(responseBounds);

                    // Items are stacked directly beneath each other with no gap.
                    fourthStartY += responseBounds.Height;
                }

                // right partition
                fourthStartY = tempY;
                // The right column starts at X + rwidth + 8, which equals X + Width/2; for width
                // 300 that is X + 150, on the vertical divider.
                calculatedX = bounds.X + rwidth + 8;

                if (collaboratorsBounds.Count != 0)
                    collaboratorsBounds.Clear();
                collaboratorsBounds.Capacity = crcItem.Collaborators.Count;
                for (int i = 0; i < crcItem.Collaborators.Count; i++)
                {
                    CrcCollaborator collaborator = crcItem.Collaborators[i];
                    string collaboratorText = collaborator.Name;
                    float height = drawer.MeasureOtherString(Style, collaboratorText, bounds.Width).Height;

                    RectangleF collaboratorBounds = new RectangleF(calculatedX, fourthStartY, rwidth, height);
                    collaboratorsBounds.Add(collaboratorBounds);

                    fourthStartY += collaboratorBounds.Height;
                }

                // Recording the hash and clearing the flag lets the next Draw skip recalculation
                // until something relevant changes.
                cachedLayoutHash = GetLayoutHash();
                LayoutInvalidated = false;
            }
        }

        /// <summary>
        /// Gets the field at specified location.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns></returns>
        public override DiagramItemField GetFieldAt(Point location)
        {
            // Fields are checked in the order name, superclass, subclasses, responsibilities,
            // collaborators, and the first hit wins. Before any layout has run, the lists are
            // empty and only the name rectangle can match.
            if (nameBounds.Contains(location))
            {
                return new DiagramItemField(this, "Name", Name, Rectangle.Round(nameBounds));
            }

            CrcCard crcItem = (CrcCard)DiagramItem;

            // The superclass is hit only when one exists, so SetField's "SuperClass" case always
            // has an object to rename.
            if (crcItem.SuperClass != null && superClassBounds.Contains(location))
            {
                return new DiagramItemField(this, "SuperClass", crcItem.SuperClass.Name, Rectangle.Round(superClassBounds));
            }

            for (int i = 0; i < subClassesBounds.Count; i++)
            {
                RectangleF subbounds = subClassesBounds[i];
                if (subbounds.Contains(location))
                {
                    // The index is passed along so SetField can update the same list entry.
                    return new DiagramItemField(this, "SubClass", i, crcItem.SubClasses[i].Name, subClassesBounds[i]);
                }
            }

            for (int i = 0; i < responsibilitiesBounds.Count; i++)
            {
                RectangleF subbounds = responsibilitiesBounds[i];
                if (subbounds.Contains(location))
                {
                    return new DiagramItemField(this, "Responsibility", i, crcItem.Responsibilities[i], responsibilitiesBounds[i]);
                }
            }

            for (int i = 0; i < collaboratorsBounds.Count; i++)
            {
                if (collaboratorsBounds[i].Contains(location))
                {
                    return new DiagramItemField(this, "Collaborator", i, crcItem.Collaborators[i].Name, collaboratorsBounds[i]);
                }
            }

            return null;
        }

        /// <summary>
        /// Sets a new value for the specified field.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns></returns>
        public override bool SetField(DiagramItemField field, string newValue)
        {
            // Field names match those produced by GetFieldAt. Collaborator-type entries are
            // renamed in place through their Name property.
            switch (field.Name)
            {
                case "Name":
                    Name = newValue;
                    return true;
                case "SuperClass":
                    CrcCard crcItemSuper = (CrcCard)DiagramItem;
                    crcItemSuper.SuperClass.Name = newValue;
                    return true;
                case "SubClass":
                    CrcCard crcItemSub = (CrcCard)DiagramItem;
                    crcItemSub.SubClasses[field.Index].Name = newValue;
                    return true;
                case "Responsibility":
                    CrcCard crcItem = (CrcCard)DiagramItem;
                    // Responsibilities are plain strings, so the list element itself is replaced.
                    crcItem.Responsibilities[field.Index] = newValue;
                    return true;
                case "Collaborator":
                    CrcCard crcItemC = (CrcCard)DiagramItem;
                    crcItemC.Collaborators[field.Index].Name = newValue;
                    return true;
            }
            // Any unrecognized field name leaves the card unchanged and reports false.
            return false;
        }

        /// <summary>
        /// Saves detail properties of this item to the specified XML writer.
        /// </summary>
        /// <param name="xw">The XML writer.</param>
        protected override void SaveDetails(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Sets detail properties of this item from the specified XML element.
        /// </summary>
        /// <param name="elem">The element.</param>
        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        /// <summary>
        /// Called when this item is being loaded from some input stream.
        /// </summary>
        /// <param name="elem">Element that contains this item.</param>
        protected override void LoadItemDetails(XElement elem)
        {
        }
    }
}
