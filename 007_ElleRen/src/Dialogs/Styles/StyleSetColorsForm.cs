/*
 * Lists the named colors of a style set in an editable two-column grid and hands the edited values
 * back. The constructor builds the layout, then adds one row per name in SystemColorType.Colors,
 * showing the set's stored color or transparent. Editing uses a color picker with an extra palette
 * of every distinct color the set's styles already use. After the dialog closes, GetColors reads
 * the rows back into a name-to-color dictionary.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Base;
using GarreTix.Common.Drawing;

namespace ElleRen.Dialogs.Styles
{
	/// <summary>
	/// Displays the colors contained in a style set.
	/// </summary>
	public class StyleSetColorsForm : DialogForm
	{
		private StyleSet styleSet;
		private GridColumn nameColumn;
		private GridColumn colorColumn;
		private SpecializedLocalizer localizer;
		private Button cancelButton;
		private Button okButton;
		private FastGrid colorsGrid;

		public override string LocalizedFormName
		{
			get
			{
				return "StyleSetColorsForm";
			}
		}

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public StyleSetColorsForm(StyleSet styleSet)
		{
			this.InitializeComponent();
			this.InitializeScalingAndTheme();
			this.SetMinimumSize(200, 180);

			// The style set must be assigned before InitializeGrid, because GetPalette enumerates
			// its styles.
			this.styleSet = styleSet;
			this.InitializeGrid();
			this.BindColors();
		}

		public override SpecializedLocalizer ApplyLocalization()
		{
			this.localizer = base.ApplyLocalization();
			return localizer;
		}

		private void InitializeGrid()
		{
            //  Clear
			this.colorsGrid.FixedRows = 0;
			this.colorsGrid.FixedColumns = 0;
			this.colorsGrid.Clear();

            //  Set Properties
			this.colorsGrid.EditStyle = EditStyle.OnDoubleClick;
			this.colorsGrid.Localizer = localizer;
			this.colorsGrid.Palettes.Add(GetPalette());

            //  Add Columns
			this.nameColumn = this.colorsGrid.AddColumn("Name", "Name", 250);
			this.colorColumn = this.colorsGrid.AddColumn("Color", "Color", 100);
			this.colorColumn.EditorType = GarreTix.Controls.FastGrid.ValueEditorType.ColorPicker;
			this.colorColumn.IsEditable = true;

			this.colorsGrid.ClearRows();
		}

		private GarreTix.Common.Drawing.Palette GetPalette()
		{
			// Each style contributes its border, background, name, text, stereotype and
			// tagged-value colors, and AddColorOnlyIfNotExists keeps a color shared by several
			// styles to one entry.
			GarreTix.Common.Drawing.Palette pal = new GarreTix.Common.Drawing.Palette("Used Colors");
			foreach (KeyValuePair<StyleIdentifier, ItemStyle> pair in styleSet.Styles)
			{
				pal.AddColorOnlyIfNotExists(pair.Value.Border.BorderColor);
				foreach (Color color in pair.Value.Background.Colors)
				{
					pal.AddColorOnlyIfNotExists(color);
				}
				pal.AddColorOnlyIfNotExists(pair.Value.NameStyle.Color);
				pal.AddColorOnlyIfNotExists(pair.Value.TextStyle.Color);
				pal.AddColorOnlyIfNotExists(pair.Value.StereotypeTextStyle.Color);
				pal.AddColorOnlyIfNotExists(pair.Value.TaggedValueTextStyle.Color);
			}
			return pal;
		}

		private void BindColors()
		{
			string[] colors = SystemColorType.Colors;
			foreach (string colorName in colors)
			{
				// Names with no stored color show Color.Transparent.
				GridRow row = this.colorsGrid.AddRow(new object[]{colorName, styleSet.GetColor(colorName, Color.Transparent)});
				// The tag keeps the name with its row, so GetColors finds the right name even
				// after the user sorts the grid.
				row.Tag = colorName;
			}
		}

		public Dictionary<string, Color> GetColors()
		{
			Dictionary<string, Color> theColors = new Dictionary<string, Color>();
			for (int row = 0; row < this.colorsGrid.Data.Rows.Count; row++)
			{
				string name = (string)this.colorsGrid.Data.Rows[row].Tag;
				Color color = (Color)this.colorsGrid.Data.GetCell(colorColumn, row).Value;
				// If a name appears in more than one row, the first row read wins and later ones
				// are skipped.
				if (!theColors.ContainsKey(name))
					theColors.Add(name, color);
			}
			return theColors;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.colorsGrid = new FastGrid();
            this.SuspendLayout();

            // Cancel Button
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(335, 296);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;

            // OK Button
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(254, 296);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;

            // Color Grid
			this.colorsGrid.AllowAddNewRow = false;
			this.colorsGrid.AllowColumnDrag = false;
			this.colorsGrid.AllowEditing = true;
			this.colorsGrid.AllowMultiSelect = false;
			this.colorsGrid.AllowRowDrag = false;
			this.colorsGrid.AllowRowResizing = false;
			this.colorsGrid.AllowSort = true;
			this.colorsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.colorsGrid.BackColor = System.Drawing.SystemColors.Window;
			this.colorsGrid.ColumnAutoSize = false;
			this.colorsGrid.DefaultRowHeight = 25;
			this.colorsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnClick;
			this.colorsGrid.ExtendLastColumn = false;
			this.colorsGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.NoEdit;
			this.colorsGrid.FixedColumns = 1;
			this.colorsGrid.FixedRows = 1;
			this.colorsGrid.Location = new Point(12, 12);
			this.colorsGrid.Name = "colorsGrid";
			this.colorsGrid.OffsetOnlyTreeColumn = false;
			this.colorsGrid.ShowColumnLines = true;
			this.colorsGrid.ShowRowLines = true;
			this.colorsGrid.Size = new Size(398, 278);
			this.colorsGrid.TabIndex = 11;
			this.colorsGrid.VerticalTextInColumns = false;

            // Form
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(422, 331);
            this.Controls.Add(this.colorsGrid);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Location = new Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StyleSetColorsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "StyleSetColorsForm";
            this.ResumeLayout(false);
        }
    }
}
