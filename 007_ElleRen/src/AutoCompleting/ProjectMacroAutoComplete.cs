/*
 * Offers the macros stored in the current project as autocomplete entries, testing each macro name
 * against the text by case-insensitive substring or by word parts. Items carry the macro object
 * and run the run-macro command. With no project the list is empty.
 */
using ElleRen.Actions;
using ElleRen.Core.CommandProcessing.Macros;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using GarreTix.Controls.AdvancedAutoComplete;

namespace ElleRen.AutoCompleting
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class ProjectMacroAutoComplete : AutoCompleteDataSource
    {
        public ElleRen.Core.Projecting.Project Project { get; set; }
        private AnyImage runMacroIcon = SvgIcon.FromBytes(Resources.Macro1);

        public ProjectMacroAutoComplete(ElleRen.Core.Projecting.Project project)
        {
            this.Project = project;
        }

        public override List<AutoCompleteItem> GetItems(string text)
        {
            var items = new List<AutoCompleteItem>();
            if (this.Project != null)
            {
                // The project's macros are read on each call, so macros added later appear without
                // rebuilding this source.
                foreach (var macro in this.Project.Macros)
                {
                    // Macros without a name are skipped before either test runs, so neither match
                    // ever sees a null name.
                    if (macro.Name != null && (macro.Name.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) != -1
                        || GarreTix.Common.Utils.StringUtils.AreWordPartsMatched(macro.Name, text)))
                    {
                        items.Add(new AutoCompleteItem(macro.Name, "")
                        {
                            Type = "Macro",
                            Command = DialogCommandCatalog.RunMacro,
                            Data = macro,
                            Image = runMacroIcon
                        });
                    }
                }
            }

            return items;
        }
    }
}
