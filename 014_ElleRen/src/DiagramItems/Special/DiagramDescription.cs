/*
 * Draws a title-block style box listing the parent diagram's project, folder (labelled Model),
 * name, authors, change date, version and description, each row a label cell beside a value cell.
 * CalculateLayout refills two parallel lists of seven rectangles in a fixed row order, which Draw
 * and GetFieldAtNormalized index by position. Draw redoes the layout whenever LayoutInvalidated is
 * set or the layout hash changes. Edits made through SetField go to the parent diagram, its
 * project, folder or metadata, not to this element, and no details of its own are written to or
 * read from XML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


using System.Xml;
using System.ComponentModel;
using System.Xml.Linq;


using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Special
{
    [System.Serializable]
    public class DiagramDescription : ConcreteDiagramElement<AbstractDiagramDescription>
    {
        public override string TypeName
        {
            get
            {
                return "diagram-description";
            }
        }

        /// <summary>
        /// Label texts for the left column; Draw uses them in the row order Project, Model, Diagram
        /// Name, Author(s), Change Date, Version, Description, which differs from the declaration
        /// order here.
        /// </summary>
        private static string diagramNameText = "Diagram Name:";
        private static string diagramAuthorsText = "Author(s):";
        private static string diagramDescriptionText = "Description:";
        private static string layerName = "Layer:";
        private static string lastChangeDate = "Change Date:";
        private static string diagramVersion = "Version:";

        private static string projectName = "Project:";
        private static string viewType = "View:";
        private static string modelName = "Model:";
        /// <summary>
        /// Value-cell and label-cell rectangles, one per row, where entry i of each list belongs to
        /// the same row. Both are cleared and rebuilt by CalculateLayout and stay empty until it
        /// first runs.
        /// </summary>
        private List<RectangleF> fieldBounds = new List<RectangleF>();
        private List<RectangleF> fieldLabelBounds = new List<RectangleF>();


        protected DiagramDescription() { }
        public DiagramDescription(AbstractDiagramDescription item)
            : base(item)
        {
        }

        /// <summary>
        /// Creates its own model element with a null project and the given name and uid;
        /// LoadConcreteOnlyItem uses this with an empty name.
        /// </summary>
        public DiagramDescription(string name, string uid)
            : base(new AbstractDiagramDescription(null, name, uid))
        {
            this.Name = name;
        }

        public override RectangleF GetDefaultBounds()
        {
            // 350 wide leaves 210 units for the value column after the 130-unit label column and
            // two 5-unit margins.
            return new RectangleF(0, 0, 350, 180);
        }


        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // Check if the diagram needs to recalculate it's layout and do so.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                // Draw indexes both bounds lists directly below, so this call must have filled all
                // seven rows before anything is drawn.
                CalculateLayout(drawer);
            }

            // Draw the component's shadow, if any.
            drawer.DrawRectangleShadow(Style, bounds);

            // Draw the backround.
            drawer.DrawRectangleBackground(Style, bounds);

            // Draw the component's border.
            drawer.DrawRectangleBorder(Style, bounds);

            AbstractDiagramDescription rootItem = ModelElement;

            // Label cells are drawn first, then each value row draws its inner rectangle and text;
            // row 1 is labelled Model but shows the folder name.
            drawer.DrawString(projectName, Style.TextFont, Style.TextStyle.Brush, fieldLabelBounds[0]);
            drawer.DrawString(modelName, Style.TextFont, Style.TextStyle.Brush, fieldLabelBounds[1]);
            drawer.DrawString(diagramNameText, Style.TextFont, Style.TextStyle.Brush, fieldLabelBounds[2]);
            drawer.DrawString(diagramAuthorsText, Style.TextFont, Style.TextStyle.Brush, fieldLabelBounds[3]);
            drawer.DrawString(lastChangeDate, Style.TextFont, Style.TextStyle.Brush, fieldLabelBounds[4]);
            drawer.DrawString(diagramVersion, Style.TextFont, Style.TextStyle.Brush, fieldLabelBounds[5]);
            drawer.DrawString(diagramDescriptionText, Style.TextFont, Style.TextStyle.Brush, fieldLabelBounds[6]);

            drawer.DrawInnerRectangle(Style, fieldBounds[0]);
            // The first three values are drawn only when a parent diagram is set; their cell
            // rectangles are drawn either way.
            if (this.ParentDiagram != null)
            {
                drawer.DrawString(
                    this.ParentDiagram.Project.Name,
                    Style.TextFont, Style.TextStyle.Brush, fieldBounds[0]);
            }

            drawer.DrawInnerRectangle(Style, fieldBounds[1]);
            if (this.ParentDiagram != null)
            {
                drawer.DrawString(
                    this.ParentDiagram.Folder.Name,
                    Style.TextFont, Style.TextStyle.Brush, fieldBounds[1]);
            }

            drawer.DrawInnerRectangle(Style, fieldBounds[2]);
            if (this.ParentDiagram != null)
            {
                drawer.DrawString(
                    this.ParentDiagram.Name,
                    Style.TextFont, Style.TextStyle.Brush, fieldBounds[2]);
            }

            drawer.DrawInnerRectangle(Style, fieldBounds[3]);
            drawer.DrawString(
                this.ParentDiagram.Meta.AuthorsString,
                Style.TextFont, Style.TextStyle.Brush, fieldBounds[3]);

            drawer.DrawInnerRectangle(Style, fieldBounds[4]);
            // The change date is shown in its default ToString form, the same text CalculateLayout
            // measured.
            drawer.DrawString(this.ParentDiagram.Meta.LastChangeDate.ToString(),
                Style.TextFont, Style.TextStyle.Brush, fieldBounds[4]);

            drawer.DrawInnerRectangle(Style, fieldBounds[5]);
            drawer.DrawString(this.ParentDiagram.Meta.Version,
                Style.TextFont, Style.TextStyle.Brush, fieldBounds[5]);

            drawer.DrawInnerRectangle(Style, fieldBounds[6]);
            drawer.DrawString(this.ParentDiagram.Meta.Description,
                Style.TextFont, Style.TextStyle.Brush, fieldBounds[6]);
        }

        /// <summary>
        /// Sums the hash of the name and of the stereotype count, with int overflow wrapping in
        /// C#'s default unchecked context. Project, folder and metadata text are not part of the
        /// sum, so editing them alone does not change the hash; LayoutInvalidated is the other
        /// trigger Draw checks.
        /// </summary>
        protected override int GetLayoutHash()
        {
            int res = 0;
            res += Name.GetHashCode();
            res += this.Stereotypes.Count.GetHashCode();

            AbstractDiagramDescription rootItem = ModelElement;

            return res;
        }

        /// <summary>
        /// Stacks seven rows starting 5 units below the top edge. Each row's height is the measured
        /// height of its value text plus a trailing space at the element's full width. The label
        /// cell starts 5 in with width 130, and the value cell starts 130 in with width Width - 130
        /// - 10. For bounds at (0,0), width 350 and a 14-high first row, the label cell is
        /// (5,5,130,14), the value cell (130,5,210,14), and the next row starts at y = 24.
        /// </summary>
        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            fieldBounds.Clear();
            fieldLabelBounds.Clear();

            float fieldHorizontalMargin = 5;
            float curY = bounds.Y + fieldHorizontalMargin;
            float fieldH;
            float fieldLabelW = 130;
            RectangleF currentFieldBounds;

            AbstractDiagramDescription rootItem =
                ModelElement;

            fieldH = drawer.MeasureOtherString(Style,
                rootItem.Project.Name + " ", bounds.Width).Height;
            currentFieldBounds = new RectangleF(bounds.X + fieldHorizontalMargin, curY,
                fieldLabelW, fieldH);
            fieldLabelBounds.Add(currentFieldBounds);
            currentFieldBounds = new RectangleF(bounds.X + fieldLabelW, curY,
                bounds.Width - fieldLabelW - (fieldHorizontalMargin * 2), fieldH);
            fieldBounds.Add(currentFieldBounds);

            // Each following row starts 5 units below the bottom of the previous one.
            curY += (currentFieldBounds.Height + 5);

            fieldH = drawer.MeasureOtherString(Style,
                this.ParentDiagram.Folder.Name + " ", bounds.Width).Height;
            currentFieldBounds = new RectangleF(
                bounds.X + fieldHorizontalMargin, curY, fieldLabelW, fieldH);
            fieldLabelBounds.Add(currentFieldBounds);
            currentFieldBounds = new RectangleF(
                bounds.X + fieldLabelW, curY,
                bounds.Width - fieldLabelW - (fieldHorizontalMargin * 2), fieldH);
            fieldBounds.Add(currentFieldBounds);

            curY += (currentFieldBounds.Height + 5);

            fieldH = drawer.MeasureOtherString(Style,
                this.ParentDiagram.Name + " ", bounds.Width).Height;
            currentFieldBounds = new RectangleF(
                bounds.X + fieldHorizontalMargin, curY, fieldLabelW, fieldH);
            fieldLabelBounds.Add(currentFieldBounds);
            currentFieldBounds = new RectangleF(
                bounds.X + fieldLabelW, curY,
                bounds.Width - fieldLabelW - (fieldHorizontalMargin * 2), fieldH);
            fieldBounds.Add(currentFieldBounds);

            curY += (currentFieldBounds.Height + 5);

            fieldH = drawer.MeasureOtherString(Style,
                this.ParentDiagram.Meta.AuthorsString + " ",
                bounds.Width).Height;
            currentFieldBounds = new RectangleF(
                bounds.X + fieldHorizontalMargin, curY, fieldLabelW, fieldH);
            fieldLabelBounds.Add(currentFieldBounds);
            currentFieldBounds = new RectangleF(
                bounds.X + fieldLabelW, curY,
                bounds.Width - fieldLabelW - (fieldHorizontalMargin * 2), fieldH);
            fieldBounds.Add(currentFieldBounds);

            curY += (currentFieldBounds.Height + 5);

            fieldH = drawer.MeasureOtherString(Style,
                this.ParentDiagram.Meta.LastChangeDate.ToString() + " ",
                bounds.Width).Height;
            currentFieldBounds = new RectangleF(
                bounds.X + fieldHorizontalMargin, curY, fieldLabelW, fieldH);
            fieldLabelBounds.Add(currentFieldBounds);
            currentFieldBounds = new RectangleF(
                bounds.X + fieldLabelW, curY,
                bounds.Width - fieldLabelW - (fieldHorizontalMargin * 2), fieldH);
            fieldBounds.Add(currentFieldBounds);

            curY += (currentFieldBounds.Height + 5);

            fieldH = drawer.MeasureOtherString(Style,
                this.ParentDiagram.Meta.Version + " ",
                bounds.Width).Height;
            currentFieldBounds = new RectangleF(
                bounds.X + fieldHorizontalMargin, curY, fieldLabelW, fieldH);
            fieldLabelBounds.Add(currentFieldBounds);
            currentFieldBounds = new RectangleF(
                bounds.X + fieldLabelW, curY,
                bounds.Width - fieldLabelW - (fieldHorizontalMargin * 2), fieldH);
            fieldBounds.Add(currentFieldBounds);

            curY += (currentFieldBounds.Height + 5);

            fieldH = drawer.MeasureOtherString(Style,
                this.ParentDiagram.Meta.Description + " ",
                bounds.Width).Height;
            currentFieldBounds = new RectangleF(
                bounds.X + fieldHorizontalMargin, curY, fieldLabelW, fieldH);
            fieldLabelBounds.Add(currentFieldBounds);
            currentFieldBounds = new RectangleF(
                bounds.X + fieldLabelW, curY,
                bounds.Width - fieldLabelW - (fieldHorizontalMargin * 2), fieldH);
            fieldBounds.Add(currentFieldBounds);

            curY += (currentFieldBounds.Height + 5);

            // Storing the current hash and clearing the flag lets Draw skip the layout step until
            // either of them changes again.
            cachedLayoutHash = GetLayoutHash();
            LayoutInvalidated = false;
        }

        /// <summary>
        /// Returns the first row whose value cell contains the point, as a field whose name matches
        /// a case in SetField. The count check returns null before any layout exists. The
        /// change-date row at index 4 is not tested, so a point inside it yields null, as does a
        /// point outside all rows.
        /// </summary>
        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            AbstractDiagramDescription rootItem = ModelElement;

            if (fieldBounds.Count > 5)
            {
                if (fieldBounds[0].Contains(location))
                {
                    return new DiagramNavigableField(this, null,
                        "Project",
                        this.ParentDiagram.Project.Name,
                        Rectangle.Round(fieldBounds[0]));
                }
                if (fieldBounds[1].Contains(location))
                {
                    return new DiagramNavigableField(this, null,
                        "Model",
                        this.ParentDiagram.Folder.Name,
                        Rectangle.Round(fieldBounds[1]));
                }
                if (fieldBounds[2].Contains(location))
                {
                    return new DiagramNavigableField(this, null,
                        "Name",
                        this.ParentDiagram.Name,
                        Rectangle.Round(fieldBounds[2]));
                }
                if (fieldBounds[3].Contains(location))
                {
                    return new DiagramNavigableField(this, null,
                        "Authors",
                        this.ParentDiagram.Meta.AuthorsString,
                        Rectangle.Round(fieldBounds[3]));
                }
                if (fieldBounds[5].Contains(location))
                {
                    return new DiagramNavigableField(this, null,
                        "Version",
                        this.ParentDiagram.Meta.Version,
                        Rectangle.Round(fieldBounds[5]));
                }
                if (fieldBounds[6].Contains(location))
                {
                    return new DiagramNavigableField(this, null,
                        "Description",
                        this.ParentDiagram.Meta.Description,
                        Rectangle.Round(fieldBounds[6]));
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the edited text to the object named by field.Name and returns true; any other
        /// name returns false. No dependant memento is produced here, so it is always null on
        /// return.
        /// </summary>
        public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
        {
            dependantChangeMemento = null;
            AbstractDiagramDescription rootItem = ModelElement;

            switch (field.Name)
            {
                case "Project":
                    this.ParentDiagram.Project.Name = newValue;
                    return true;
                case "Model":
                    this.ParentDiagram.Folder.Name = newValue;
                    return true;
                case "Name":
                    this.ParentDiagram.Name = newValue;
                    return true;
                case "Description":
                    this.ParentDiagram.Meta.Description = newValue;
                    return true;
                case "Authors":
                    this.ParentDiagram.Meta.AuthorsString = newValue;
                    return true;
                case "Version":
                    this.ParentDiagram.Meta.Version = newValue;
                    return true;
            }
            return false;
        }

        #region XML serialisation & deserialisation

        /// <summary>
        /// Nothing extra is saved; every displayed value comes from the parent diagram.
        /// </summary>
        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        /// <summary>
        /// Hides the base static loader with new; the element is ignored and the item gets an empty
        /// name and the given id.
        /// </summary>
        public new static DiagramDescription LoadConcreteOnlyItem(XElement elem, string id)
        {
            DiagramDescription item = new DiagramDescription("", id);
            return item;
        }


        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
        #endregion
    }
}
