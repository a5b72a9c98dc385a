/*
 * Supplies the SysML frame types as checkable items, one for each entry of SysMLFrameType.Types.
 * Each item shows the type's name with its first letter capitalized and carries the type as its
 * data. The entry matching the frame type of the currently selected SysML frame is checked. The
 * command processor, the cache field and ClearCache come from the DynamicItemsProvider base. While
 * no project is open, an empty list is returned.
 */
using System.Collections.Generic;
using GarreTix.Common.Gui.DynamicItems;
using GarreTix.Common.Utils;
using ElleRen.Core;
using System.Collections.Generic;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.DiagramItems.SysML;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class SysMLFrameTypesDataProvider : DynamicItemsProvider
    {
        #region Properties

        public override int CurrentDataVersion
        {
            get
            {
                if (Processor == null || Processor.ContextProject == null)
                    return 0;
                // The version depends only on the Types collection's hash code and its count. A
                // change of selection alone does not change it, so check marks are computed only
                // when the list is rebuilt.
                return SysMLFrameType.Types.GetHashCode() + SysMLFrameType.Types.Count;
            }
        }

        #endregion Properties

        #region Constructors

        public SysMLFrameTypesDataProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        #endregion Constructors

        #region IDynamicItemsProvider Members

        public override IEnumerable<IDataItem> GetData(ref int dataVersion)
        {
            // With no processor or no open project, the caller gets an empty list and version 0,
            // and the cache is left unchanged.
            if (Processor == null || Processor.ContextProject == null)
            {
                dataVersion = CurrentDataVersion;
                return new List<IDataItem>();
            }
            if (dataVersion != CurrentDataVersion)
            {
                // Clears the base-class cache before a new list is assigned and filled below.
                ClearCache();
                cache = new List<IDataItem>();
                foreach (SysMLFrameType type in SysMLFrameType.Types)
                {
                    var item = new DataItem(DataItemType.Item, StringUtils.CapitalizeFirstLetter(type.Name),
                                            null, IsChecked(type), type);
                    cache.Add(item);
                }
            }
            dataVersion = CurrentDataVersion;
            return cache;
        }

        /// <summary>
        /// True only when the selected element is a ConcreteSysMLFrame whose model element's
        /// FrameType equals the given type, compared with ==.
        /// </summary>
        private bool IsChecked(SysMLFrameType type)
        {
            return (Processor != null && Processor.ContextSelection != null &&
                    Processor.ContextSelection.Element is ConcreteSysMLFrame &&
                    ((ConcreteSysMLFrame)Processor.ContextSelection.Element).ModelElement.FrameType == type);
        }

        #endregion IDynamicItemsProvider Members
    }
}
