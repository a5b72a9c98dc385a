/*
 * Lists global macros and then the context project's macros as plain, unchecked ribbon menu
 * entries. The project is reached through MainForm's application processor. GetData rebuilds the
 * cache only when the caller's version differs from CurrentDataVersion. Three times the global
 * macro count is added to that version, so adding or removing a global macro also triggers a
 * rebuild. With no project, GetData returns an empty list and reports version 0, and global macros
 * are not listed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Macros;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;

namespace ElleRen.RibbonDefinition.DataProviders
{
	public class MacrosDataProvider : DynamicItemsProvider
	{
		private Project Project
		{
			get
			{
				if (this.MainForm != null)
					return this.MainForm.ApplicationProcessor.ContextProject;
				else
					return null;
			}
		}

		private IList<MacroProgram> Macros
		{
			get
			{
				if (this.Project == null)
					return null;

				return Project.Macros;
			}
		}

		public override int CurrentDataVersion
		{
			get
			{
				if (this.Macros == null)
					return 0;

				return this.Macros.GetHashCode() +
					   this.Macros.Count +
					   this.Macros.Sum(x => x.GetHashCode()) +
					   GlobalMacros.Macros.Count * 3;
			}
		}

		public MacrosDataProvider(IApplicationCommandProcessorProvider processorProvider)
			: base(processorProvider)
		{
		}

		public override IEnumerable<IDataItem> GetData(ref int dataVersion)
		{
			if (Macros == null)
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

					var globalMacros = GlobalMacros.Macros;

					// Global macros come first, and each entry carries its macro object as its
					// payload.
					cache.AddRange(globalMacros.Select(macro => new DataItem(DataItemType.Single, macro.Name, null, false, macro)));

					// A separator is added only when at least one global macro was added. If the
					// project has no macros, it ends the list.
					if(cache.Count > 0)
						cache.Add(new DataItemSeparator());

					var projectMacros = this.Macros.Select(macro => new DataItem(DataItemType.Single, macro.Name, null, false, macro)).ToList();

					cache.AddRange(projectMacros);
				}

				dataVersion = this.CurrentDataVersion;
				return cache;
			}
		}
	}
}
