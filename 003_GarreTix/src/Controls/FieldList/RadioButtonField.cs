using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;

namespace GarreTix.Controls.FieldList;

/// <summary>
/// A radio button field.
/// </summary>
/// <seealso cref="Field"/>
public class RadioButtonField : Field
{
	/// <summary>
	/// False by default, so a new field starts unchecked.
	/// </summary>
	private bool value;

	/// <summary>
	/// Gets or sets a value indicating whether this RadioButtonField is value checked.
	/// </summary>
	public bool Value
	{
		get => value;
		set
		{
			this.value = value;
			WasChanged = true;
		}
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="RadioButtonField"/> class.
	/// </summary>
	public RadioButtonField()
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="RadioButtonField"/> class.
	/// </summary>
	/// <param name="name">The name.</param>
	/// <param name="caption">The caption.</param>
	public RadioButtonField(string name, string caption)
		: base(name, caption)
	{
	}

	/// <summary>
	/// Gets an editor control instance for the field.
	/// </summary>
	/// <returns></returns>
	public override System.Windows.Forms.Control GetEditorControl()
	{
		return null;
	}

	/// <summary>
	/// Gets the text value.
	/// </summary>
	/// <returns></returns>
	public override string GetTextValue()
	{
		// Yields "True" or "False".
		return value.ToString();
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
		// Wraps the caption to the width left after reserving the font height plus 10 for the
		// circle.
		var captionMeasure = g.MeasureString(Caption, Owner.Font, (int)bounds.Width - (Owner.Font.Height + 10));

		// The circle is the scaled 20 or the font height, whichever is larger, and is always
		// square.
		var size = System.Math.Max(ApplicationRenderer.Scale(20, Owner), Owner.Font.Height);

		ValueEditorBounds = new RectangleF(bounds.X, bounds.Y, size, size);
		// The label starts 10 right of the circle and is at least as tall as it, so centred text
		// lines up with the circle.
		LabelBounds = new RectangleF(bounds.X + size + 10, bounds.Y, captionMeasure.Width, System.Math.Max(size, captionMeasure.Height));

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
		// The fill, hover and check are drawn first and the outline last, so the border stays on
		// top.
		g.FillEllipse(new SolidBrush(ApplicationRenderer.BasicStyle.ListBackgroundColor), Rectangle.Round(ValueEditorBounds));
		if (hoverField == this)
			ApplicationRenderer.GetRenderer(g).DrawRadioHover(g, Rectangle.Round(ValueEditorBounds));

		if (value)
			ApplicationRenderer.GetRenderer(g).DrawRadioCheck(g, Rectangle.Round(ValueEditorBounds), 4, ApplicationRenderer.BasicStyle.ActiveItemMarkerColor);

		g.DrawEllipse(new Pen(ApplicationRenderer.BasicStyle.ListBorderColor), Rectangle.Round(ValueEditorBounds));

		if ((!string.IsNullOrEmpty(highlightText)))
			HighlightText(highlightText, g, Caption, Owner.Font, LabelBounds, new StringFormat { LineAlignment = StringAlignment.Center });
		g.DrawString(Caption, Owner.Font, new SolidBrush(Owner.ForeColor), LabelBounds, new StringFormat { LineAlignment = StringAlignment.Center });

		// A focused field is marked by a 3-on, 3-off dashed rectangle around its caption.
		if (focusedField == this)
		{
			var oldPen = new Pen(ApplicationRenderer.BasicStyle.ListBorderColor)
			{
				DashStyle = DashStyle.Custom,
				DashPattern = [3, 3]
			};
			g.DrawRectangle(oldPen, Rectangle.Round(LabelBounds));
		}
	}

	/// <summary>
	/// Performs the default action.
	/// </summary>
	/// <returns></returns>
	public override bool PerformDefaultAction()
	{
		CheckButton();
		// Always reports the action as handled.
		return true;
	}

	private void CheckButton()
	{
		// An already checked button is left alone, so clicking never unchecks it.
		if (!value)
		{
			// Every RadioButtonField in Parent.Fields counts as one group, including this one.
			// Each is set to false, which also marks each as changed.
			foreach (var rb in Parent.Fields.OfType<RadioButtonField>())
				rb.Value = false;
			Value = true;
		}
	}

	/// <summary>
	/// Handles a mouse click.
	/// </summary>
	/// <param name="location">The location.</param>
	public override void Click(Point location)
	{
		// Base handling runs first, then a click on either the circle or the caption checks the
		// button.
		base.Click(location);
		if (LabelBounds.Contains(location) || ValueEditorBounds.Contains(location))
			CheckButton();
	}

	/// <summary>
	/// Sets the value.
	/// </summary>
	/// <param name="value">The value.</param>
	public override void SetValue(object value)
	{
		// A bool is taken as is. Anything else, including null, is parsed and falls back to false.
		if (value is bool boolean)
		{
			Value = boolean;
			return;
		}

		Value = Parsers.ParseBooleanInvariant(value?.ToString(), false);
	}
}
