/*
 * Lists at most ten open child windows of the main form as numbered command items. The active
 * window is checked, and each item carries its window as data. The version is the sum of the
 * windows' hash codes, and the cache is rebuilt only when the caller's version differs.
 */
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class OpenWindowsDataProvider : DynamicItemsProvider
    {
        public OpenWindowsDataProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        public override int CurrentDataVersion
        {
            get
            {
                if (this.MainForm == null) return 0; else return (int)(this.MainForm.GetOpenWindows().Sum(x => (long)x.GetHashCode()) % Int32.MaxValue);
            }
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
        {
            if (dataVersion != CurrentDataVersion)
            {
                ClearCache();
                cache = new List<IDataItem>();
                List<IMainFormChild> openWindows = this.MainForm.GetOpenWindows();
                System.Windows.Forms.IWin32Window activeWindow = this.MainForm.GetActiveForm();
                // The active window is matched by comparing each child with GetActiveForm's
                // result; windows beyond the tenth are left out.
                List<DataItem> items = openWindows.Take(10).Select(x => new DataItem(DataItemType.Command, x.Text, null, null, x == activeWindow, x)).ToList();
                int i = 1;
                foreach (DataItem item in items)
                {
                    // Numbers run from 1 in list order, so the first item reads "1 " followed by
                    // the window's text.
                    item.Text = i.ToString() + " " + item.Text;
                    i++;
                }
                cache.AddRange(items);
            }
            dataVersion = CurrentDataVersion;
            return cache;
        }
    }
}
