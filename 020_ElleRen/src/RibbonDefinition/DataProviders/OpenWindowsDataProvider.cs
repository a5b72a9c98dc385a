/*
 * Supplies a window-list menu from the main form: up to ten open windows, numbered from 1, with
 * the active one checked and each item carrying its window as data. The cached list is rebuilt
 * only when the caller's version differs from CurrentDataVersion.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class OpenWindowsDataProvider : DynamicItemsProvider
    {
        public override int CurrentDataVersion
        {
            get
            {
                if (MainForm == null)
                {
                    return 0;
                }
                // Sums the hash codes as long so the total does not overflow int before the
                // remainder is taken. A sum of int.MaxValue + 5 gives version 5. With no main form
                // the version is 0.
                return (int)(MainForm.GetOpenWindows().Sum(x => (long)x.GetHashCode()) % int.MaxValue);
            }
        }

        public OpenWindowsDataProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion)
        {
            if (dataVersion != CurrentDataVersion)
            {
                ClearCache();

                cache = new List<IDataItem>();
                var openForms = MainForm.GetOpenWindows();
                var activeWindow = MainForm.GetActiveForm();

                // A window titled "Diagram" in second place becomes "2 Diagram" after the loop
                // below.
                var itemsCache = openForms.Take(10).Select(x => new DataItem(DataItemType.Normal, x.Text, null, activeWindow == x, x)).ToList();
                int count = 1;
                foreach (var item in itemsCache)
                {
                    item.Text = count.ToString() + " " + item.Text;
                    count++;
                }
                cache.AddRange(itemsCache);
            }
            dataVersion = CurrentDataVersion;
            return cache;
        }
    }
}
