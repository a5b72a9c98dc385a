using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common;
using ElleRen.Core.MetaModel;
using ElleRen.Lists;

namespace ElleRen.Controls.SpecialComboBoxes
{
    /// <summary>
    /// Drop-down list of diagram types, each drawn with its icon. It lists the custom list if one
    /// is given, otherwise every meta-model type sorted by name.
    /// </summary>
    public class DiagramTypeComboBox : ComboBox
    {
        private List<DiagramType> customDiagrams = new List<DiagramType>();
        private bool showAllDiagramsItem;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DiagramType SelectedDiagramType
        {
            get { return SelectedItem as DiagramType; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DiagramType> CustomDiagrams
        {
            get { return customDiagrams; }
            // Setting either property rebuilds the items at once.
            set { customDiagrams = value; BindTypes(); }
        }

        public bool ShowAllDiagramsItem
        {
            get { return showAllDiagramsItem; }
            set { showAllDiagramsItem = value; BindTypes(); }
        }

        public DiagramTypeComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 25;
            MaxDropDownItems = 10;
            // Sized to fit exactly MaxDropDownItems rows: 10 * 25 + 2 = 252 pixels, the extra 2
            // for the border.
            DropDownHeight = MaxDropDownItems * ItemHeight + 2;
            DropDownStyle = ComboBoxStyle.DropDownList;

            BindTypes();
        }

        private void BindTypes()
        {
            Items.Clear();          

            if (showAllDiagramsItem)
            {
                // The optional first entry, made with a null third argument, stands for all
                // diagram types.
                Items.Add(new DiagramType("<All>", "(All)", null));
            }

            // A null or empty custom list falls back to all types in the meta model.
            if (customDiagrams == null || customDiagrams.Count == 0)
            {
                List<DiagramType> types = MetaModel.Instance.DiagramTypes.OrderBy(x => x.Value.Name).Select(x => x.Value).ToList();

                Items.AddRange(types.ToArray());
            }
            else
            {
                Items.AddRange(customDiagrams.ToArray());
            }

            // The first entry is selected whenever nothing is selected after rebuilding.
            if (SelectedIndex == -1 && Items.Count > 0)
            {
                SelectedIndex = 0;
            }

        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);

            // Index -1 is skipped, so no item is drawn for it.
            if (e.Index == -1)
            {
                return;
            }

            DiagramType diagramType = (DiagramType)Items[e.Index];

            Graphics g = e.Graphics;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;

            e.DrawBackground();
            // The icon is a square as tall as the row, and the text starts 5 pixels after it.
            Rectangle iconRect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Height, e.Bounds.Height);
            // Falls back to the "Diagram" image key when the id maps to no class name.
            Image icon = ProjectTreeIcons.ImageList.GetImage(DiagramClassToTypeMapping.GetDiagramClassName(diagramType.Id) ?? "Diagram");
            if (icon != null)
            {
                g.DrawImage(icon, iconRect);
            }
            Rectangle textRect = new Rectangle(iconRect.Right + 5, e.Bounds.Y, e.Bounds.Width - iconRect.Right - 5, e.Bounds.Height);
            g.DrawString(diagramType.ToString(), e.Font, new SolidBrush(e.ForeColor), textRect, stringFormat);
            e.DrawFocusRectangle();
        }

        public void SelectDiagramType(string diagramTypeId)
        {
            // Assigns the object returned by the meta model, so it selects an entry only when that
            // object is among Items.
            SelectedItem = MetaModel.Instance.GetDiagramType(diagramTypeId);
        }
    }
}
