/*
 * Lists every SysML frame type as a ribbon button and checks the one matching the frame type of
 * the selected frame. Without a command processor or context project it returns an empty list with
 * version 0. Otherwise it rebuilds the inherited cache only when the version, taken from the type
 * collection's hash and count, changes.
 */
using GarreTix.Common.Gui.DynamicItems;
using GarreTix.Common.Utils;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.RibbonDefinition.DataProviders
{
	public class SysMLFrameTypesDataProvider : DynamicItemsProvider
	{
		public override int CurrentDataVersion
		{
			get
			{
				return Processor == null || Processor.ContextProject == null
					? 0
					: (int)(((long)SysMLFrameType.Types.GetHashCode() + SysMLFrameType.Types.Count) % int.MaxValue);
			}
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="SysMLFrameTypesDataProvider"/> class.
		/// </summary>
		/// <param name="processorProvider">The processor provider.</param>
		public SysMLFrameTypesDataProvider(IApplicationCommandProcessorProvider processorProvider) :
			base(processorProvider)
		{
		}

		public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
		{
			// Writing back 0 here means the next call with a project present will see a mismatch
			// and rebuild.
			if (Processor == null || Processor.ContextProject == null)
			{
				dataVersion = CurrentDataVersion;
				return [];
			}

			if (dataVersion != CurrentDataVersion)
			{
				ClearCache();
				cache = [];
				var types = SysMLFrameType.Types;
				foreach (var type in types)
				{
					// The text is the capitalised type name, and the item's value is the type
					// object itself.
					cache.Add(new DataItem(DataItemType.Button, StringUtils.CapitalizeFirstLetterAndRestToLower(type.Name), null, null, IsChecked(type), type));
				}
			}
			dataVersion = CurrentDataVersion;
			return cache;
		}

		/// <summary>
		/// The checked state is captured only at rebuild, and the version does not depend on the
		/// selection, so a new selection alone leaves these flags unchanged.
		/// </summary>
		private bool IsChecked(SysMLFrameType type)
		{
			if (Processor != null && Processor.ContextSelection != null && Processor.ContextSelection.Element is ConcreteSysMLFrame frame)
			{
				return frame.ModelElement.FrameType == type;
			}
			return false;
		}
	}
}
