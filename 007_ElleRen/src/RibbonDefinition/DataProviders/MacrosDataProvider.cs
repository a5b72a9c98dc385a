/*
 * Lists macros as command items, with each item carrying its macro as data. The global macros come
 * first, then a separator, then the macros of the main form's context project. The version
 * combines the project's macro list, its count, each macro's hash and three times the global macro
 * count. GetData rebuilds the cache only when the caller's version differs, and it returns an
 * empty list when there is no project.
 */
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Macros;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class MacrosDataProvider : DynamicItemsProvider
    {
        public MacrosDataProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        private Project Project
        {
            get
            {
                return this.MainForm == null ? null : this.MainForm.ApplicationProcessor.ContextProject;
            }
        }

        private IList<MacroProgram> Macros
        {
            get
            {
                if (Project == null) return null; else return Project.Macros;
            }
        }

        public override int CurrentDataVersion
        {
            get
            {
                // Global macros are not hashed individually, so their count times three is what
                // makes adding or removing one change the version.
                if (Macros == null) return 0; else return (int)(((long)Macros.GetHashCode() + Macros.Count + Macros.Sum(x => (long)x.GetHashCode()) + GlobalMacros.Macros.Count * 3) % Int32.MaxValue);
            }
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
        {
            if (Macros == null)
            {
                dataVersion = CurrentDataVersion;
                return new List<IDataItem>();
            }

            if (dataVersion != CurrentDataVersion)
            {
                ClearCache();
                cache = new List<IDataItem>();
                List<MacroLink> globalMacros = GlobalMacros.Macros;
                cache.AddRange(globalMacros.Select(macro => new DataItem(DataItemType.Command, macro.Name, null, null, false, macro)));
                // The separator is added only after at least one global macro, so an empty global
                // list gives no leading separator.
                if(cache.Count > 0) cache.Add(new DataItemSeparator());
                List<DataItem> myMacros = this.Macros.Select(macro => new DataItem(DataItemType.Command, macro.Name, null, null, false, macro)).ToList();
                cache.AddRange(myMacros);
            }
            dataVersion = CurrentDataVersion;
            return cache;
        }
    }
}
