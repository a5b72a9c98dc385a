/*
 * Describes dynamic items (text, images, check state, payload) and a provider that hands them out
 * for a DPI, together with a data version number.
 */
using System.Collections.Generic;

namespace GarreTix.Common.Gui.DynamicItems;

public enum DataItemType
{
    Standard,
    Thumbnail,
    /// <summary>
    /// Every name after Thumbnail is an alias, so the enum holds only two distinct values; for
    /// example Header == Item == Thumbnail (1) and CheckBox == Button == Standard (0).
    /// </summary>
    Button = Standard,
    MenuItem = Standard,
    Command = Standard,
    Common = Standard,
    ItemButton = Standard,
    Item = Thumbnail,
    Header = Thumbnail,
    CheckBox = Standard
}

/// <summary>
/// Dynamic item data
/// </summary>
public interface IDataItem
{
    DataItemType Type { get; set; }
    string Text { get; set; }
    object? Image { get; set; }
    object? SimpleImage { get; set; }
    bool IsChecked { get; set; }
    object? Data { get; set; }
}

public interface IDynamicItemsProvider
{
    int CurrentDataVersion { get; }
    /// <summary>
    /// Because dataVersion is passed by ref, the provider can write a value back into the caller's
    /// variable.
    /// </summary>
    IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi);
}
