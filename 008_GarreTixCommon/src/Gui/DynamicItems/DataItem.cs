namespace GarreTix.Common.Gui.DynamicItems;

/// <summary>
/// One item that a dynamic items provider gives to a ribbon or menu: its kind, text, images,
/// check state and the object it stands for.
/// </summary>
public class DataItem : IDataItem
{
    public DataItem(DataItemType type, string text, object? image, object? simpleImage, bool isChecked = false, object? data = null)
    {
        Type = type;
        Text = text;
        Image = image;
        SimpleImage = simpleImage;
        IsChecked = isChecked;
        Data = data;
    }

    public DataItemType Type { get; set; }
    public string Text { get; set; }
    public object? Image { get; set; }
    public object? SimpleImage { get; set; }
    public bool IsChecked { get; set; }
    public object? Data { get; set; }
}

/// <summary>
/// A separator between the items of a dynamic items provider.
/// </summary>
public class DataItemSeparator : DataItem
{
    public DataItemSeparator() : base(DataItemType.Standard, string.Empty, null, null)
    {
    }
}
