using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Controls.FieldList;

/// <summary>
/// A password field.
/// </summary>
/// <seealso cref="Field"/>
public class PasswordField : Field
{
	/// <summary>
	/// Stays null until a value is set, so readers must handle null.
	/// </summary>
	private string value;

	/// <summary>
	/// Gets or sets the password value.
	/// </summary>
	public string Value
	{
		get => value;
		set
		{
			this.value = value;
			// WasChanged is set on every assignment, even when the new password equals the old
			// one.
			WasChanged = true;
		}
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="PasswordField"/> class.
	/// </summary>
	public PasswordField()
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="PasswordField"/> class.
	/// </summary>
	/// <param name="name">The name.</param>
	/// <param name="caption">The caption.</param>
	public PasswordField(string name, string caption)
		: base(name, caption)
	{
	}

	/// <summary>
	/// Gets an editor control instance for the field.
	/// </summary>
	/// <returns></returns>
	public override System.Windows.Forms.Control GetEditorControl()
	{
		// There is no inline editor. The value is edited only through the dialog opened in Click.
		return null;
	}

	/// <summary>
	/// Gets the text value.
	/// </summary>
	/// <returns></returns>
	public override string GetTextValue()
	{
		// Returns the unmasked password, or null. Masking happens only when drawing.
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
	/// Handles a mouse click.
	/// </summary>
	/// <param name="location">The location.</param>
	public override void Click(Point location)
	{
		// Only clicks on the value box open the dialog. Clicks on the label are ignored.
		if (ValueEditorBounds.Contains(location))
		{
			using PasswordForm d = new PasswordForm();
			// Owner must be a ContainerControl, or this cast throws.
			d.Owner = ((ContainerControl)Owner).ParentForm;
			// Value is replaced only on OK, so Cancel leaves both the value and WasChanged
			// untouched.
			if (d.ShowDialog(((ContainerControl)Owner).ParentForm) == DialogResult.OK)
				Value = d.Password;
		}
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

		// At least 20 high, otherwise the caption height plus 4. A 13-high caption gives 20, and a
		// 26-high caption gives 30.
		float height = System.Math.Max(20, captionMeasure.Height + 4);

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
		// One bullet per character, so "abc" shows as "•••" and null shows nothing.
		g.DrawString((value ?? "").Select(t => '•').Aggregate("", (a, b) => a + b), Owner.Font, new SolidBrush(ApplicationRenderer.BasicStyle.ListForeColor), ValueEditorBounds, new StringFormat { LineAlignment = StringAlignment.Center });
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
