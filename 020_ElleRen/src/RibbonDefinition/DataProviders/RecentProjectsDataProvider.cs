/*
 * Lists recent projects in a ribbon menu, taken from RecentProjectManager.Default. The cache is
 * rebuilt when the caller's version differs from CurrentDataVersion, which is the list's hash code
 * plus its count. The entries are plain and unchecked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;
using GarreTix.Localization;
using ElleRen.Forms;
using ElleRen.Properties;

namespace ElleRen.RibbonDefinition.DataProviders
{
	public class RecentProjectsDataProvider : DynamicItemsProvider
	{
		private IList<ProjectFileItem> RecentProjects
		{
			get
			{
				return RecentProjectManager.Default.Items;
			}
		}

		public override int CurrentDataVersion
		{
			get
			{
				// A null list gives version 0, and GetData then returns an empty list.
				if (this.RecentProjects == null)
					return 0;

				return this.RecentProjects.GetHashCode() + this.RecentProjects.Count;
			}
		}

		public RecentProjectsDataProvider(IApplicationCommandProcessorProvider processorProvider)
			: base(processorProvider)
		{
		}

		public override IEnumerable<IDataItem> GetData(ref int dataVersion)
		{
			if (RecentProjects == null)
			{
				dataVersion = this.CurrentDataVersion;
				return new List<IDataItem>();
			}
			else
			{
				if (dataVersion != this.CurrentDataVersion)
				{
					this.ClearCache();

					cache = new List<IDataItem>();

					// At most Settings.Default.RecentFilesInMenu entries are shown, for example
					// the first 5 of 8 when the setting is 5. Each entry carries the file name
					// rather than the item as its payload.
					var recentProjects = RecentProjects.Take(Settings.Default.RecentFilesInMenu).Select(x => new DataItem(DataItemType.Single, x.Name, null, false, x.FileName)).ToList();

					cache.AddRange(recentProjects);
				}

				dataVersion = this.CurrentDataVersion;
				return cache;
			}
		}
	}
}
