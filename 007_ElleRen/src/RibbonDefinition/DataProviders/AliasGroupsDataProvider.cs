/*
 * Supplies ribbon buttons for the context project's alias groups: a localized default entry, a
 * separator, then one button per group, with the current group marked. CurrentDataVersion folds
 * the list's hash, its count, each group's hash and the current group's hash into one int. GetData
 * rebuilds the cache only when the caller's version differs, then writes the current version back
 * through the ref argument.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;

namespace ElleRen.RibbonDefinition.DataProviders
{
	public class AliasGroupsDataProvider : DynamicItemsProvider
	{
		private Project Project => Processor == null ? null : Processor.ContextProject;
		private IList<AliasGroup> AliasGroups
		{
			get
			{
				if (Project == null) return null;
				return Project.AliasManager.Groups.Values.ToList();
			}
		}

		public override int CurrentDataVersion
		{
			get
			{
				if (AliasGroups == null) return 0;
				// The sum is built in long and reduced modulo 2147483647 before the cast to int.
				return unchecked((int)(((long)AliasGroups.GetHashCode() +
								  (long)AliasGroups.Count +
								  AliasGroups.Sum(x => (long)x.GetHashCode()) +
								  (long)(Project.CurrentAliasGroup != null ? Project.CurrentAliasGroup.GetHashCode() : 0)) %
								  2147483647L));
			}
		}

		public AliasGroupsDataProvider(IApplicationCommandProcessorProvider processorProvider) : base(processorProvider)
		{
		}

		public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
		{
			if (AliasGroups == null)
			{
				// With no project, an empty list is returned and the cache is left untouched.
				dataVersion = CurrentDataVersion;
				return new List<DataItem>();
			}

			if (dataVersion != CurrentDataVersion)
			{
				ClearCache();
				cache = new List<IDataItem>();
				List<DataItem> items = AliasGroups
					.Select(group => new DataItem(DataItemType.Button, group.Name, null, null,
					                              Project.CurrentAliasGroup == group, group))
					.ToList();

				var defaultName = GarreTix.Localization.Localizer.Instance.GetLocalized("Ribbon", "Items", "DefaultNames");
				// The default entry carries null as its data and is the one marked when no alias
				// group is current.
				cache.Add(new DataItem(DataItemType.Button, defaultName, null, null,
						Project.CurrentAliasGroup == null, null));
				cache.Add(new DataItemSeparator());
				cache.AddRange(items);
			}

			dataVersion = CurrentDataVersion;

			return cache;
		}
	}
}
