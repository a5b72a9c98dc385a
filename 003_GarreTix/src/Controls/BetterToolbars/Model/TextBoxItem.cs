/*
 * An item that carries editable text, raising TextChanged when the text changes and TextConfirmed
 * when ConfirmText is called.
 */
using GarreTix.Controls.BetterToolbars.Menu;

namespace GarreTix.Controls.BetterToolbars.Model;

public class TextBoxItem : Item
{
    private string? text;

    public string Text
    {
        // Never returns null; unset text reads as an empty string.
        get => text ?? "";
        set
        {
            // Compares against the raw field, so setting "" on an unset item counts as a change
            // and raises TextChanged.
            if (text != value)
            {
                text = value;
                OnTextChanged(new(OwnerControl, this));
            }
        }
    }

    public bool Focused { get; set; }

    public event TextChangedEventHandler? TextChanged;

    private void OnTextChanged(ItemEventArgs e) => TextChanged?.Invoke(this, e);

    public event TextChangedEventHandler? TextConfirmed;

    private void OnTextConfirmed(ItemEventArgs e) => TextConfirmed?.Invoke(this, e);

    public TextBoxItem()
    {
    }

    public TextBoxItem(string name) : base(name)
    {
    }

    public TextBoxItem(string name, string caption) : base(name, caption)
    {
    }

    public override Item CreateLinkedCopy()
    {
        var newItem = new TextBoxItem { LinkedItem = this };
        newItem.CopyFrom(this);
        return newItem;
    }

    protected override void CopyFrom(Item item)
    {
        base.CopyFrom(item);
        if (item is TextBoxItem textBoxItem)
        {
            // Goes through the setter, so the copy raises TextChanged when the text differs.
            this.Text = textBoxItem.Text;
        }
    }

    public void SetTextFromEditor(IMenuControl ownerControl, string text)
    {
        // When the text differs, TextChanged fires twice: first from the setter with OwnerControl,
        // then here with ownerControl; otherwise it fires once.
        Text = text;
        OnTextChanged(new(ownerControl, this));
    }
    public void ConfirmText(IMenuControl ownerControl)
    {
        OnTextConfirmed(new(ownerControl, this));
    }
}
