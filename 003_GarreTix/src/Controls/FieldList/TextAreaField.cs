using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Controls.FieldList;

/// <summary>
/// A text area field.
/// </summary>
/// <seealso cref="Field"/>
public class TextAreaField : Field
{
	private string value;

	/// <summary>
	/// Gets or sets the value.
	/// </summary>
	public string Value
	{
		get => value;
		set
		{
			this.value = value;
			WasChanged = true;
		}
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="TextAreaField"/> class.
	/// </summary>
	public TextAreaField()
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="TextAreaField"/> class.
	/// </summary>
	/// <param name="name">The name.</param>
	/// <param name="caption">The caption.</param>
	public TextAreaField(string name, string caption)
		: base(name, caption)
	{
	}

	/// <summary>
	/// Gets an editor control instance for the field.
	/// </summary>
	/// <returns></returns>
	public override Control GetEditorControl()
	{
		// A new TextBox is built on each call, placed over ValueEditorBounds via
		// Owner.GetRectangleToScreen.
		var txtBox = new TextBox
		{
			Text = value,
			Bounds = Owner.GetRectangleToScreen(ValueEditorBounds),
			Multiline = true,
			ScrollBars = ScrollBars.Vertical,
			Visible = true
		};
		// Every keystroke writes Value, so WasChanged is set as soon as the text is edited.
		txtBox.TextChanged += Result_TextChanged;
		return txtBox;
	}

	private void Result_TextChanged(object sender, System.EventArgs e)
	{
		// This handler expects sender to be the TextBox built in GetEditorControl.
		Value = ((TextBox)sender).Text;
	}

	/// <summary>
	/// Gets the text value.
	/// </summary>
	/// <returns></returns>
	public override string GetTextValue()
	{
		// May be null until a value is set.
		return value;
	}

	/// <summary>
	/// Gets the value as an object.
	/// </summary>
	/// <returns></returns>
	public override object GetValue()
	{
		return value;
	}

	/// <summary>
	/// Calculates the layout for the field.
	/// </summary>
	/// <param name="g">The graphics context.</param>
	/// <param name="bounds">The bounds.</param>
	/// <returns></returns>
	protected override RectangleF CalculateFieldLayout(Graphics g, RectangleF bounds)
	{
		int labelWidth = Owner.ScaledLabelColumnWidth;
		SizeF captionMeasure = g.MeasureString(Caption, Owner.Font, (int)bounds.Width - labelWidth);

		// Four caption lines tall, each with 4 spacing, with at least 80. A 13-high caption gives
		// 68, raised to 80, and 20 gives 96.
		float height = System.Math.Max(80, (captionMeasure.Height + 4) * 4);

		LabelBounds = new RectangleF(bounds.X, bounds.Y, labelWidth, captionMeasure.Height);
		// Stops 1 short of bounds.Right so the border drawn over this rectangle stays inside the
		// field.
		ValueEditorBounds = new RectangleF(LabelBounds.Right, bounds.Y, bounds.Right - LabelBounds.Right - 1, height);

		return RectangleF.Union(ValueEditorBounds, LabelBounds);
	}

	/// <summary>
	/// Draws the field.
	/// </summary>
	/// <param name="g">The graphics context.</param>
	/// <param name="hoverField">The field that the mouse is currently over</param>
	/// <param name="focusedField">The field that has focus.</param>
	/// <param name="highlightText">The highlight text.</param>
	protected override void DrawField(Graphics g, Field hoverField, Field focusedField, string highlightText = null)
	{
		g.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.ListBackgroundColor), Rectangle.Round(ValueEditorBounds));
		if (hoverField == this)
			ApplicationRenderer.GetRenderer(g).DrawListHover(g, Rectangle.Round(ValueEditorBounds));
		g.DrawRectangle(new Pen(ApplicationRenderer.BasicStyle.ListBorderColor), Rectangle.Round(ValueEditorBounds));

		if ((!string.IsNullOrEmpty(highlightText)))
			HighlightText(highlightText, g, Caption, Owner.Font, LabelBounds, new StringFormat { LineAlignment = StringAlignment.Center });
		g.DrawString(Caption, Owner.Font, new SolidBrush(Owner.ForeColor), LabelBounds);
		// The text is inset 4 on each side and anchored to the top, so it wraps inside the border.
		g.DrawString(this.value, Owner.Font, new SolidBrush(ApplicationRenderer.BasicStyle.ListForeColor), DrawingUtils.InflateRectangle(ValueEditorBounds, -4), new StringFormat { LineAlignment = StringAlignment.Near });
	}

	/// <summary>
	/// Sets the value.
	/// </summary>
	/// <param name="value">The value.</param>
	public override void SetValue(object value)
	{
		// Null stays null rather than becoming an empty string.
		Value = value?.ToString();
	}
}
