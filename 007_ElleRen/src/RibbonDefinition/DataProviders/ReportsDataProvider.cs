/*
 * Fills the reports menu: global reports first, then a separator, then the current project's
 * reports, each item carrying its report object.
 */
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Reports;
using ElleRen.Properties;
using System.Collections.Generic;
using System;
using System.Linq;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class ReportsDataProvider : DynamicItemsProvider
    {
        private Project Project => this.MainForm == null ? null : this.MainForm.ApplicationProcessor.ContextProject;

        private IList<Report> Reports => Project == null ? null : Project.Reports;

        /// <summary>
        /// Global reports count through their count times three, so adding or removing one shifts
        /// the version even when the project list is unchanged.
        /// </summary>
        public override int CurrentDataVersion => Reports == null ? 0 : 
            (int)(((long)Reports.GetHashCode() + (long)Reports.Count + Reports.Sum(x => (long)x.GetHashCode()) + GlobalReports.Default.Reports.Count * 3) % Int32.MaxValue);

        public ReportsDataProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
        {
            // No project means no reports list, and an empty menu is returned.
            if (Reports == null)
            {
                dataVersion = CurrentDataVersion;
                return new List<IDataItem>();
            }

            if (dataVersion != CurrentDataVersion)
            {
                ClearCache();

                cache = new List<IDataItem>();

                var globalReports = GlobalReports.Default.Reports;
                cache.AddRange(globalReports.Select(report => new DataItem(DataItemType.MenuItem, report.Name, null, null, false, report)));

                // The separator appears only when at least one global report precedes the project
                // reports.
                if (cache.Count > 0)
                    cache.Add(new DataItemSeparator());

                var userReportItems = Reports.Select(report => new DataItem(DataItemType.MenuItem, report.Name, null, null, false, report)).ToList();
                cache.AddRange(userReportItems);
            }

            dataVersion = CurrentDataVersion;
            return cache;
        }
    }
}
