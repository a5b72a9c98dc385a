/*
 * Builds autocomplete entries from RecentProjectManager's recent projects. Each entry shows the
 * project's name with its file as description, and opens the project through the open-project
 * command with the file object as data.
 */
using ElleRen.Actions;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using GarreTix.Controls.AdvancedAutoComplete;

namespace ElleRen.AutoCompleting
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class RecentProjectsAutoComplete : AutoCompleteDataSource
    {
        private AnyImage openProjectIcon = SvgIcon.FromBytes(Resources.Open1);

        public RecentProjectsAutoComplete()
        {

        }

        public override List<AutoCompleteItem> GetItems(string text)
        {
            var items = new List<AutoCompleteItem>();
            

            foreach (var project in RecentProjectManager.Default.Items)
            {
                // Substring matching covers the project name and the full file path. Word-part
                // matching uses only the name and the bare file name, so a folder in the path
                // matches only as a plain substring.
                if (project.Name.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) != -1
                    || project.FileName.FullName.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) != -1
                    || GarreTix.Common.Utils.StringUtils.AreWordPartsMatched(project.Name, text)
                    || GarreTix.Common.Utils.StringUtils.AreWordPartsMatched(project.FileName.Name, text))
                {
                    items.Add(new AutoCompleteItem(project.Name, project.FileName.ToString())
                    {
                        Type = "RecentProjectFile",
                        Command = DialogCommandCatalog.OpenProject,
                        Data = project.FileName,
                        Image = openProjectIcon
                    });
                }
            }

            return items;
        }
    }
}
