/*
 * Keeps a clamped decimal and its formatted text in step. Setting Value clamps and reformats
 * through SetValueWithoutEvents, raises ValueChanged, then confirms the text to the ribbon.
 * Setting Text parses in the current culture, keeps the old value when parsing fails, and always
 * rewrites the text to the formatted value. MouseMove records which arrow is under the pointer,
 * and MouseDown uses that to step the value instead of opening the editor.
 */
using System.Globalization;

namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// A ribbon text field holding a decimal value, with up and down buttons at its right edge that
/// step the value by Increment within Minimum and Maximum.
/// </summary>
public class RibbonNumericUpDown : RibbonTextBox, IRibbonNumericItem
{
    private decimal value;
    /// <summary>
    /// Set by MouseMove and reset by MouseLeave; MouseDown reads it to choose between stepping and
    /// the text box's own handling.
    /// </summary>
    private RibbonNumericUpDownButton hoverButton;

    public decimal Minimum { get; set; }
    public decimal Maximum { get; set; } = 100;
    public decimal Increment { get; set; } = 1;
    public int DecimalPlaces { get; set; }

    public event EventHandler ValueChanged;

    public decimal Value
    {
        get { return value; }
        set
        {
            // Clamping and reformatting come first, so ValueChanged handlers already see the new
            // value and text; ConfirmText then reports that text to the ribbon and DefaultAction.
            SetValueWithoutEvents(value);
            ValueChanged?.Invoke(this, EventArgs.Empty);
            ConfirmText();
        }
    }

    public override string Text
    {
        get { return base.Text; }
        set
        {
            // Typed text that is no number keeps the last value.
            decimal old = this.value;
            // With Minimum 0 and Maximum 100, typing "250" stores 100 and shows "100"; typing
            // "abc" keeps the old value and restores its text.
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal parsed))
                this.value = Clamp(parsed);
            base.Text = Format(this.value);
            // An equal or unparsable entry leaves the value as it was and raises no ValueChanged.
            if (old != this.value)
                ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public RibbonNumericUpDown()
    {
        SetTextWithoutEvents(Format(value));
    }

    public RibbonNumericUpDown(RibbonNumericUpDown item)
        : base(item)
    {
        value = item.value;
        Minimum = item.Minimum;
        Maximum = item.Maximum;
        Increment = item.Increment;
        DecimalPlaces = item.DecimalPlaces;
        // The clone gets the same handlers as the source.
        ValueChanged = item.ValueChanged;
    }

    /// <summary>Sets the value and its text without telling the ribbon or the listeners (state updates).</summary>
    public void SetValueWithoutEvents(decimal newValue)
    {
        value = Clamp(newValue);
        SetTextWithoutEvents(Format(value));
    }

    /// <summary>
    /// When Minimum is above Maximum, Minimum wins: Minimum 10, Maximum 5 and v 7 give Min(5, 7) =
    /// 5, then Max(10, 5) = 10.
    /// </summary>
    private decimal Clamp(decimal v) => Math.Max(Minimum, Math.Min(Maximum, v));

    /// <summary>
    /// DecimalPlaces 2 gives the format "F2", so 3.456 shows as "3.46", with the current culture's
    /// separator.
    /// </summary>
    private string Format(decimal v) => v.ToString("F" + DecimalPlaces, CultureInfo.CurrentCulture);

    /// <summary>
    /// An item 20 px high reserves a 10 px column for the arrows.
    /// </summary>
    protected override int ButtonsWidth => bounds.Height / 2;

    private Rectangle UpButtonBounds => new Rectangle(bounds.Right - ButtonsWidth, bounds.Y, ButtonsWidth, textBounds.Height / 2);

    /// <summary>
    /// The down button takes what the up button leaves: a text height of 19 gives up 9 px and down
    /// 10 px, starting 9 px lower.
    /// </summary>
    private Rectangle DownButtonBounds => new Rectangle(bounds.Right - ButtonsWidth, bounds.Y + textBounds.Height / 2, ButtonsWidth, textBounds.Height - textBounds.Height / 2);

    public override void Draw(PaintEventArgs e, PaintContext context)
    {
        base.Draw(e, context);
        foreach (var (button, area) in new[] { (RibbonNumericUpDownButton.Up, UpButtonBounds), (RibbonNumericUpDownButton.Down, DownButtonBounds) })
        {
            if (hoverButton == button)
                e.Graphics.FillRectangle(new SolidBrush(RibbonBar.Style.HoverBackgroundColor1), area);
            Color color = RibbonBar.Style.ItemForeColor;
            if (button == RibbonNumericUpDownButton.Up)
                CommonShapes.DrawUpArrow(e.Graphics, color, area);
            else
                CommonShapes.DrawDownArrow(e.Graphics, color, area);
        }
    }

    public override void MouseMove(MouseEventArgs e)
    {
        base.MouseMove(e);
        // Up is tested before Down.
        hoverButton = UpButtonBounds.Contains(e.Location) ? RibbonNumericUpDownButton.Up
            : DownButtonBounds.Contains(e.Location) ? RibbonNumericUpDownButton.Down
            : RibbonNumericUpDownButton.None;
    }

    public override void MouseDown(MouseEventArgs e)
    {
        // A click off the arrows goes to the text box, which lets the ribbon open the editor.
        if (hoverButton == RibbonNumericUpDownButton.None)
        {
            base.MouseDown(e);
            return;
        }
        if (Enabled)
            Value = value + (hoverButton == RibbonNumericUpDownButton.Up ? Increment : -Increment);
        Invalidate();
    }

    public override void MouseLeave()
    {
        base.MouseLeave();
        hoverButton = RibbonNumericUpDownButton.None;
    }

    public override RibbonItem Clone()
    {
        return new RibbonNumericUpDown(this);
    }
}
