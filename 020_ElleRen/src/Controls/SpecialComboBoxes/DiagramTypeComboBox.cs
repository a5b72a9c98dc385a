/*
 * Fills a themed drop-down list with diagram types and draws each entry as an icon followed by its
 * name. BindTypes rebuilds the items whenever CustomDiagrams or ShowAllDiagramsItem is set. It
 * puts an optional "(All)" entry first, then either the custom list as given or every meta-model
 * type sorted by name, and selects the first entry if nothing is selected. ItemCreationFunc wraps
 * each DiagramType in a DiagramTypeListItem, whose DrawContent paints it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.Diagrams;
using ElleRen.Core.MetaModel;
using ElleRen.Svg;
using ElleRen.Lists;

namespace ElleRen.Controls.SpecialComboBoxes
{
    public class DiagramTypeComboBox : ThemedComboBox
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
            // Assigning replaces the whole list and rebinds at once; a null or empty list falls
            // back to all meta-model types.
            set { customDiagrams = value; BindTypes(); }
        }

        public bool ShowAllDiagramsItem
        {
            get { return showAllDiagramsItem; }
            set { showAllDiagramsItem = value; BindTypes(); }
        }

        public DiagramTypeComboBox()
        {
            ItemHeight = 25;
            MaxDropDownItems = 10;
            // With 10 rows of 25 pixels the drop-down is 10 * 25 + 2 = 252 pixels tall, 2 pixels
            // more than the rows themselves.
            DropDownHeight = MaxDropDownItems * 25 + 2;
            DropDownKind = ComboBoxKind.DropDownList;
            ItemCreationFunc = x => new DiagramTypeListItem((DiagramType)x);

            BindTypes();
        }

        private void BindTypes()
        {
            Clear();

            if (showAllDiagramsItem)
            {
                // Added before any type, so it sits at index 0 and is the entry picked by the
                // default selection below.
                Items.Add(new DiagramType("<All>", "(All)", null));
            }

            if (customDiagrams == null || customDiagrams.Count == 0)
            {
                // Only the values of DiagramTypes are listed, ordered by their Name; the keys are
                // not used.
                List<DiagramType> types = MetaModel.Instance.DiagramTypes.OrderBy(x => x.Value.Name).Select(x => x.Value).ToList();

                Items.AddRange(types);
            }
            else
            {
                Items.AddRange(customDiagrams);
            }

            // If no item is selected after rebinding, the first one is chosen; that is "(All)"
            // when ShowAllDiagramsItem is on.
            if (SelectedIndex == -1 && Items.Count > 0)
            {
                SelectedIndex = 0;
            }

        }

        /// <summary>
        /// A diagram type in the list: its icon, a square as tall as the row, then its name 5
        /// pixels after it.
        /// </summary>
        private sealed class DiagramTypeListItem : OneLineListItem
        {
            public DiagramTypeListItem(DiagramType diagramType) : base(diagramType.ToString(), false, diagramType)
            {
            }

            public override string LocalizationKey => null;

            public override void DrawContent(Graphics g, bool isHover, bool isSelected, Rectangle bounds)
            {
                var diagramType = (DiagramType)Tag;
                Rectangle iconRect = new Rectangle(bounds.X, bounds.Y, bounds.Height, bounds.Height);
                // The generic diagram icon stands for a type without its own (and for "(All)").
                AnyImage icon = diagramType.Type != null && DiagramTypes.Icons.TryGetValue(diagramType.Type, out var typeIcon) ? typeIcon : DiagramIcons.Diagram;
                icon?.Draw(g, iconRect, (int)g.DpiX);
                DrawText(g, isHover, isSelected, new RectangleF(iconRect.Right + 5, bounds.Y, bounds.Width - iconRect.Width - 5, bounds.Height));
            }
        }

        public void SelectDiagramType(string diagramTypeId)
        {
            // The type is looked up by id in the meta model, not among the bound items, so the
            // object assigned may not be one of the CustomDiagrams instances.
            SelectedItem = MetaModel.Instance.GetDiagramType(diagramTypeId);
        }
    }
}
