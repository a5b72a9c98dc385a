/*
 * Lists the most recent projects as menu items, rebuilding its cache only when the shared
 * recent-project list's version changes.
 */
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;
using ElleRen.Properties;
using System.Collections.Generic;
using System;
using System.Linq;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class RecentProjectsDataProvider : DynamicItemsProvider
    {
        private IList<ProjectFileItem> RecentProjects => RecentProjectManager.Default.Items;

        /// <summary>
        /// Built from the list's hash plus its count, so adding or removing entries normally gives
        /// a new version.
        /// </summary>
        public override int CurrentDataVersion => RecentProjects == null ? 0 : (int)(((long)RecentProjects.GetHashCode() + (long)RecentProjects.Count) % Int32.MaxValue);

        public RecentProjectsDataProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
        {
            if (RecentProjects == null)
            {
                dataVersion = CurrentDataVersion;
                return new List<IDataItem>();
            }

            if (dataVersion != CurrentDataVersion)
            {
                ClearCache();

                cache = new List<IDataItem>();

                // The configured menu size caps the number of entries; each item shows the project
                // name and carries its file name as data.
                var recentFileItems = RecentProjects.Take(Settings.Default.RecentFilesInMenu).Select(x => new DataItem(DataItemType.MenuItem, x.Name, null, null, false, x.FileName)).ToList();
                cache.AddRange(recentFileItems);
            }

            dataVersion = CurrentDataVersion;
            return cache;
        }
    }
}
