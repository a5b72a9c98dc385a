using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Dialogs.Styles.Properties;

/// <summary>
/// One row of the style properties editor: the style property it edits, its label and where its
/// editors are laid out. A subclass holds the value, draws it and reacts to the mouse; every
/// change goes through SetValue, which tells the notify target.
/// </summary>
public abstract class StylePropertyItem
{
    public StylePropertyType Type { get; private set; }
    public string Name { get; set; }
    public PropertyGroup Group { get; set; }
    public IPropertyNotifyTarget NotifyTarget { get; set; }
    public object Tag { get; set; }

    /// <summary>
    /// The style being edited and the style set its defaults come from.
    /// </summary>
    public ItemStyle Style { get; set; }
    public StyleSet DefaultStyleSet { get; set; }

    public Rectangle Bounds { get; set; }
    public Rectangle EditorBounds { get; set; }
    public Rectangle TextEditorBounds { get; set; }
    public Rectangle VisualEditorBounds { get; set; }
    public Rectangle PreviewBounds { get; set; }

    /// <summary>
    /// The range and step of the amount setter shown for value items.
    /// </summary>
    public double MinimalValue { get; set; }
    public double MaximalValue { get; set; } = 100;
    public double Step { get; set; } = 1;

    /// <summary>
    /// Decides whether the row is shown for the edited style; without it the row always is.
    /// </summary>
    public Func<ItemStyle, bool> CanBeDisplayedEvaluator { get; set; }

    /// <summary>
    /// True for items edited as a number through the text box and the amount setter.
    /// </summary>
    public virtual bool IsValueSetting => false;

    protected StylePropertyItem(StylePropertyType type, string name)
    {
        Type = type;
        Name = name;
    }

    /// <summary>
    /// True for the properties that the applicator writes into a text style of the item (font,
    /// colour, alignment, shadow and fitting of the text).
    /// </summary>
    public bool IsTextStyleProperty()
    {
        return Type == StylePropertyType.Font || Type == StylePropertyType.TextColor || Type == StylePropertyType.Alignment
            || Type == StylePropertyType.TextShadow || Type == StylePropertyType.FitText;
    }

    public bool CanBeDisplayed(ItemStyle style)
    {
        return CanBeDisplayedEvaluator == null || CanBeDisplayedEvaluator(style);
    }

    /// <summary>
    /// Stores the value and tells the notify target about the change.
    /// </summary>
    public void SetValue(object value)
    {
        SetAndValidateValue(value);
        NotifyTarget?.NotifyChange(this, GetValue());
    }

    /// <summary>
    /// Writes the value of this property into the style; the group's selector names the text
    /// style that the property belongs to.
    /// </summary>
    public void Apply(ItemStyle style, object value)
    {
        new StylePropertyApplicator(Type, Group?.Selector, value).ApplyToStyle(style, NotifyTarget);
    }

    public void SetValueFromString(string value)
    {
        SetValue(ParseValueFromString(value));
    }

    protected abstract void SetAndValidateValue(object value);

    public abstract object GetValue();

    public abstract void Draw(Graphics g, StylePropertiesEditor control);

    /// <summary>
    /// Lays out the parts of the row after its bounds are set.
    /// </summary>
    public virtual void Calculate()
    {
    }

    public virtual object ParseValueFromString(string value)
    {
        return value;
    }

    public virtual string GetStringValue()
    {
        return Convert.ToString(GetValue(), CultureInfo.CurrentCulture);
    }

    public virtual int GetAmountSetterValue()
    {
        return Convert.ToInt32(GetValue(), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Takes the amount setter's value and returns the text the text box shows for it.
    /// </summary>
    public virtual string SetAmount(double value)
    {
        SetValue(ParseValueFromString(value.ToString(CultureInfo.CurrentCulture)));
        return GetStringValue();
    }

    public virtual bool Click(Control control, Point location)
    {
        return false;
    }

    public virtual bool MouseMove(Control control, Point location)
    {
        return false;
    }

    public virtual bool MouseLeave(Control control)
    {
        return false;
    }
}
