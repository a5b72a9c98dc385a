/*
 * Fills a ribbon menu with the alias groups of the processor's context project. GetData compares
 * the caller's dataVersion with CurrentDataVersion. That version is a sum of hash codes of the
 * group list, its count, each group and the current group. When the two differ, GetData rebuilds
 * the shared cache as a default-names entry, a separator and one entry per group. It always writes
 * the current version back to the caller. With no project it returns an empty list, and the
 * version reported is 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;
using GarreTix.Localization;

namespace ElleRen.RibbonDefinition.DataProviders
{
	public class AliasGroupsDataProvider : DynamicItemsProvider
	{
		private Project Project
		{
			get
			{
				if (this.Processor != null)
					return this.Processor.ContextProject;
				else
					return null;
			}
		}

		private IList<AliasGroup> AliasGroups
		{
			get
			{
				if (this.Project == null)
					return null;
					
				return Project.AliasManager.Groups.Values.ToList();
			}
		}

		public override int CurrentDataVersion
		{
			get
			{
				if (this.AliasGroups == null)
					return 0;

				// The terms are added unchecked, so a large sum wraps around instead of throwing.
				return this.AliasGroups.GetHashCode() +
					   this.AliasGroups.Count +
					   this.AliasGroups.Sum(x => x.GetHashCode()) +
					   ((this.Project.CurrentAliasGroup != null) ? this.Project.CurrentAliasGroup.GetHashCode() : 0);
			}
		}

		public AliasGroupsDataProvider(IApplicationCommandProcessorProvider processorProvider)
			: base(processorProvider)
		{
		}

		public override IEnumerable<IDataItem> GetData(ref int dataVersion)
		{
			if (AliasGroups == null)
			{
				// The version is written back even with no project, so the caller stores 0 for the
				// next call.
				dataVersion = this.CurrentDataVersion;
				return new List<DataItem>();
			}
			else
			{
				if (dataVersion != this.CurrentDataVersion)
				{
					this.ClearCache();

					cache = new List<IDataItem>();

					// Each entry is checked when its group is the project's current alias group,
					// and it carries the group itself as its payload.
					var aliasGroups = this.AliasGroups.Select(group => new DataItem(DataItemType.Single, group.Name, null, Project.CurrentAliasGroup == group, group)).ToList();

					string defaultNames = Localizer.Instance.GetLocalized("Ribbon", "Items", "DefaultNames");

					// This entry is checked only when no alias group is current, and it carries
					// null instead of a group.
					cache.Add(new DataItem(DataItemType.Single, defaultNames, null, Project.CurrentAliasGroup == null, null));
					cache.Add(new DataItemSeparator());
					cache.AddRange(aliasGroups);
				}

				dataVersion = this.CurrentDataVersion;
				return cache;
			}
		}
	}
}
