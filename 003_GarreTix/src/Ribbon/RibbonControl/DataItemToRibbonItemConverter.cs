using ElleRen.Svg;
using GarreTix.Common.Gui.DynamicItems;

namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// Makes the ribbon item that shows a data item of a dynamic items provider: a button with its
/// text, images and check state, marked as a data item so that the next refresh replaces it.
/// </summary>
public static class DataItemToRibbonItemConverter
{
    public static RibbonItem Convert(IDataItem dataItem)
    {
        // A separator between a provider's items stays a separator, replaced on refresh like the rest.
        if (dataItem is DataItemSeparator)
            return new RibbonSeparator { IsDataItem = true };
        var button = new RibbonButton(dataItem.Text)
        {
            Label = dataItem.Text,
            Image = ToAnyImage(dataItem.Image),
            SimpleImage = ToAnyImage(dataItem.SimpleImage),
            Tag = dataItem.Data,
            IsDataItem = true,
        };
        if (dataItem.Type == DataItemType.Thumbnail)
            button.DefaultDisplayType = ButtonDisplayType.ThumbnailMenuItem;
        button.SetCheckedWithoutEvents(dataItem.IsChecked);
        return button;
    }

    private static AnyImage ToAnyImage(object image) => image switch
    {
        AnyImage anyImage => anyImage,
        Image bitmap => new AnyImage(bitmap),
        _ => null,
    };
}
