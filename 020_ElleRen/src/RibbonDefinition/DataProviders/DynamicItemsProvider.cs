/*
 * Base class for the ribbon's dynamic-item providers. It keeps the command-processor provider
 * given at construction and exposes the current processor and main form through it. It also owns
 * the cached item list that subclasses fill in GetData, calling ClearCache before they replace it.
 */
using System.Collections.Generic;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public abstract class DynamicItemsProvider : IDynamicItemsProvider
    {
        private readonly IApplicationCommandProcessorProvider processorProvider;
        protected List<IDataItem> cache = null;
        
        public abstract int CurrentDataVersion { get; }

        public ApplicationCommandProcessor Processor
        {
            get
            {
                return processorProvider.ApplicationProcessor;
            }
        }

        /// <summary>
        /// Null when there is no processor or when its main application form is not a MainForm.
        /// </summary>
        public MainForm MainForm
        {
            get
            {
                if (Processor != null && (Processor.MainApplicationForm is MainForm))
                {
                    return (MainForm)Processor.MainApplicationForm;
                }
                return null;
            }
        }

        public abstract IEnumerable<IDataItem> GetData(ref int dataVersion);

        public DynamicItemsProvider(IApplicationCommandProcessorProvider processorProvider)
        {
            this.processorProvider = processorProvider;
        }

        /// <summary>
        /// Disposes and detaches each cached item's image but keeps the list itself; subclasses
        /// then assign a new list to cache.
        /// </summary>
        protected void ClearCache()
        {
            if (cache != null)
            {
                cache.ForEach(delegate (IDataItem x)
                {
                    if (x.Image != null) 
                    {
                        x.Image.Dispose();
                        x.Image = null;
                    }
                });
            }
        }
    }
}
