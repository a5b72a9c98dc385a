/*
 * Serves as the shared base for the ribbon's dynamic-item providers. It holds the processor
 * provider, a protected item cache filled by subclasses, and ClearCache, which frees the images
 * held by the cached items. Subclasses call ClearCache before they assign a new cache.
 */
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Svg;

namespace ElleRen.RibbonDefinition.DataProviders;

public abstract class DynamicItemsProvider : IDynamicItemsProvider
{
    private IApplicationCommandProcessorProvider processorProvider;

    protected List<IDataItem> cache = null;

    public abstract int CurrentDataVersion { get; }

    /// <summary>
    /// Fetched from the provider on every access rather than stored.
    /// </summary>
    public ApplicationCommandProcessor Processor => processorProvider.ApplicationProcessor;

    public MainForm MainForm
    {
        get
        {
            // Returns the processor's main form only when it is a MainForm, and null otherwise.
            if (Processor != null && Processor!.MainApplicationForm is MainForm)
            {
                return (MainForm)Processor!.MainApplicationForm;
            }

            return null;
        }
    }

    public DynamicItemsProvider(IApplicationCommandProcessorProvider processorProvider)
    {
        this.processorProvider = processorProvider;
    }

    protected void ClearCache()
    {
        cache?.ForEach(delegate(IDataItem x)
        {
            // AnyImage and Image values are disposed and then nulled on the item. An image of any
            // other type is left as it is.
            if (x.Image is AnyImage)
            {
                ((AnyImage)x.Image).Dispose();
                x.Image = null;
            }
            else if (x.Image is Image)
            {
                ((Image)x.Image).Dispose();
                x.Image = null;
            }
        });
    }

    public abstract IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi);
}
