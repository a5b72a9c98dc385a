/*
 * Supplies the names of all registered style sets as button items and checks the one used by the
 * context project. GetData rebuilds its inherited cache only when the caller's version differs
 * from one derived from the registry's hash and count. It then writes the current version back.
 */
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.RibbonDefinition.DataProviders
{
	public class StyleSetDataProvider : DynamicItemsProvider
	{
		private Project Project => Processor == null ? null : Processor.ContextProject;

		public override int CurrentDataVersion
		{
			get
			{
				// The sum is taken as a long and reduced modulo int.MaxValue so it cannot overflow
				// an int.
				return (int)((((long)AllStyleSets.Instance.GetHashCode() + AllStyleSets.Instance.Count.GetHashCode()) % int.MaxValue));
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StyleSetDataProvider"/> class.
		/// </summary>
		/// <param name="processorProvider">The processor provider.</param>
		public StyleSetDataProvider(IApplicationCommandProcessorProvider processorProvider) :
			base(processorProvider)
		{
		}

		public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
		{
			if (dataVersion != CurrentDataVersion)
			{
				ClearCache();
				cache = [];
				List<string> styleSets = [.. AllStyleSets.Instance.GetStyleSetsNames()];
				string currentStyleSet = null;
				// With no project, or a project without a style set, no item is checked.
				if (Project != null)
					currentStyleSet = Project.StyleSet == null ? null : Project.StyleSet.Name;

				// Each item uses the set's name as both its text and its value.
				List<DataItem> items = [.. styleSets.Select(name => new DataItem(DataItemType.Button, name, null, null, currentStyleSet == name, name))];
				cache.AddRange(items);
			}
			dataVersion = CurrentDataVersion;
			return cache;
		}
	}
}
