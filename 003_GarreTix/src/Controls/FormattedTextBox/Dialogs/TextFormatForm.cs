using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.Base;
using GarreTix.Controls.FontSetter;

namespace GarreTix.Controls.FormattedTextBox.Dialogs
{
	/// <summary>
	/// Edits the font, effects and colour of a text style and previews them on the selected text;
	/// Result holds the edited copy of the style after OK, the given style stays unchanged.
	/// </summary>
	public class TextFormatForm : DialogForm
	{
		private readonly TextStyle style;
		private Color color;
		private FontSettingControl fontSettingControl;
		private CheckBox underlineCheckBox;
		private CheckBox strikeoutCheckBox;
		private Button colorButton;
		private Label previewLabel;

		public override string LocalizedFormName => "TextFormatForm";

		/// <summary>
		/// The edited style; null until OK is clicked.
		/// </summary>
		public TextStyle Result { get; private set; }

		public TextFormatForm(string text, TextStyle style)
		{
			this.style = style ?? new TextStyle(SystemFonts.DefaultFont, Color.Black);
			InitializeComponent();
			InitializeScalingAndTheme();
			ApplyLocalization();
			color = this.style.GetForeColor();
			fontSettingControl.SelectedFont = this.style.Font;
			underlineCheckBox.Checked = this.style.Underline;
			strikeoutCheckBox.Checked = this.style.Strikeout;
			previewLabel.Text = string.IsNullOrEmpty(text) ? "AaBbYyZz" : text;
			UpdatePreview();
		}

		private FontStyle GetFontStyle()
		{
			Font font = fontSettingControl.SelectedFont;
			FontStyle fontStyle = font == null ? FontStyle.Regular : font.Style & (FontStyle.Bold | FontStyle.Italic);
			if (underlineCheckBox.Checked) fontStyle |= FontStyle.Underline;
			if (strikeoutCheckBox.Checked) fontStyle |= FontStyle.Strikeout;
			return fontStyle;
		}

		private void UpdatePreview()
		{
			Font font = fontSettingControl.SelectedFont;
			if (font != null)
				previewLabel.Font = new Font(font.FontFamily, font.Size, GetFontStyle());
			previewLabel.ForeColor = color;
			colorButton.BackColor = color;
		}

		private void ColorButton_Click(object sender, EventArgs e)
		{
			using var dialog = new ColorDialog { Color = color, FullOpen = true };
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				color = dialog.Color;
				UpdatePreview();
			}
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			var result = new TextStyle(style);
			Font font = fontSettingControl.SelectedFont;
			if (font != null)
			{
				result.FontName = font.Name;
				result.FontSize = font.SizeInPoints;
				result.Bold = font.Bold;
				result.Italic = font.Italic;
			}
			result.Underline = underlineCheckBox.Checked;
			result.Strikeout = strikeoutCheckBox.Checked;
			result.TextBrush = new SolidTextBrush(color);
			Result = result;
		}

		private void InitializeComponent()
		{
			var layout = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 3, AutoSize = true, Padding = new Padding(8) };
			layout.ColumnStyles.Add(new ColumnStyle());
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			layout.Controls.Add(new Label { Name = "fontLabel", Text = "##Font", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			layout.Controls.Add(fontSettingControl = new FontSettingControl { Name = "fontSettingControl", Dock = DockStyle.Fill }, 1, 0);
			layout.SetColumnSpan(fontSettingControl, 2);
			layout.Controls.Add(underlineCheckBox = new CheckBox { Name = "underlineCheckBox", Text = "##Underline", AutoSize = true }, 1, 1);
			layout.Controls.Add(strikeoutCheckBox = new CheckBox { Name = "strikeoutCheckBox", Text = "##Strikeout", AutoSize = true }, 2, 1);
			layout.Controls.Add(colorButton = new Button { Name = "colorButton", Text = "##Color" }, 1, 2);
			fontSettingControl.SelectedFontChanged += (s, e) => UpdatePreview();
			underlineCheckBox.CheckedChanged += (s, e) => UpdatePreview();
			strikeoutCheckBox.CheckedChanged += (s, e) => UpdatePreview();
			colorButton.Click += ColorButton_Click;
			previewLabel = new Label { Name = "previewLabel", Dock = DockStyle.Fill, AutoEllipsis = true, BorderStyle = BorderStyle.FixedSingle, TextAlign = ContentAlignment.MiddleCenter };
			Controls.Add(previewLabel);
			Controls.Add(layout);
			var okButton = new Button { Name = "okButton", Text = "##OK", DialogResult = DialogResult.OK };
			okButton.Click += OkButton_Click;
			AddDialogButtons(okButton, new Button { Name = "cancelButton", Text = "##Cancel", DialogResult = DialogResult.Cancel });
			ClientSize = new Size(384, 240);
			Name = "TextFormatForm";
			Text = "##TextFormat";
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
	}
}
