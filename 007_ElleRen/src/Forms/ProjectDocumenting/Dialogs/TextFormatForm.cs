using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.Base;
using ElleRen.Forms.ProjectDocumenting.Themes;

namespace ElleRen
{
	/// <summary>
	/// Formats the selected text: the text style's font, size, emphasis and colour, with the text
	/// shown in it below; after OK, Result is the edited style.
	/// </summary>
	public class TextFormatForm : DialogForm
	{
		private readonly TextStyleEditor styleEditor = new TextStyleEditor();
		private readonly Label previewLabel = new Label { BorderStyle = BorderStyle.FixedSingle, TextAlign = ContentAlignment.MiddleCenter, AutoEllipsis = true };

		public override string LocalizedFormName => "TextFormatForm";

		public TextStyle Result => styleEditor.TextStyle;

		public TextFormatForm(string text, TextStyle style)
		{
			Text = "Text Format";
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			styleEditor.Location = new Point(8, 8);
			ClientSize = new Size(styleEditor.Width + 16, styleEditor.Height + 108);
			styleEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			previewLabel.SetBounds(8, styleEditor.Bottom + 8, styleEditor.Width, 58);
			previewLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			previewLabel.Text = string.IsNullOrEmpty(text) ? "AaBbCc" : text;
			var okButton = new Button { Name = "OK", Text = "OK", DialogResult = DialogResult.OK };
			var cancelButton = new Button { Name = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
			okButton.SetBounds(ClientSize.Width - 164, ClientSize.Height - 34, 75, 26);
			cancelButton.SetBounds(ClientSize.Width - 83, ClientSize.Height - 34, 75, 26);
			okButton.Anchor = cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.AddRange(new Control[] { styleEditor, previewLabel, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;

			styleEditor.TextStyle = style;
			styleEditor.TextStyleChanged += (s, e) => UpdatePreview();
			UpdatePreview();
		}

		private void UpdatePreview()
		{
			TextStyle style = styleEditor.TextStyle;
			previewLabel.Font = new Font(string.IsNullOrEmpty(style.FontName) ? Font.Name : style.FontName, style.FontSize > 0 ? style.FontSize : Font.Size, TextStyle.GetFontStyle(style.Bold, style.Italic, style.Underline, style.Strikeout));
			previewLabel.ForeColor = style.GetForeColor();
		}
	}
}
