/*
 * Offers the project's folders as autocomplete items for the typed text. GetItems walks every
 * folder the Project returns and keeps each one whose name contains the text, ignoring case, or
 * that passes the library's word-part match. Each kept folder gets the open-folder command, its
 * Uid as data and a shared folder icon.
 */
using GarreTix.Controls.AdvancedAutoComplete;
using ElleRen.Actions;
using ElleRen.Svg;
using System;
using System.Collections.Generic;

namespace ElleRen.AutoCompleting
{
    using Resources = ElleRen.Resources.Properties.Resources;

    /// <summary>The project's folders whose name matches the text; choosing one opens it.</summary>
    public class FolderAutoComplete : AutoCompleteDataSource
    {
        public ElleRen.Core.Projecting.Project Project { get; set; }

        /// <summary>
        /// The icon is built once for this source, and every item it returns reuses it.
        /// </summary>
        private AnyImage folderIcon = SvgIcon.FromBytes(Resources.DiagramFolder1);

        public FolderAutoComplete(ElleRen.Core.Projecting.Project project)
        {
            this.Project = project;
        }

        public override List<AutoCompleteItem> GetItems(string text)
        {
            var items = new List<AutoCompleteItem>();
            // With no project set, GetItems returns an empty list, not null.
            if (this.Project != null)
            {
                foreach (var folder in this.Project.GetAllFolders())
                {
                    // The substring test is skipped for a null name, but that null name is still
                    // handed to the word-part match. Example: the text "repo" matches "Reports"
                    // through the case-insensitive IndexOf at position 0.
                    if ((folder.Name != null && folder.Name.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) != -1)
                        || GarreTix.Common.Utils.StringUtils.AreWordPartsMatched(folder.Name, text))
                    {
                        // The item carries the folder's Uid, not the folder object, as its Data
                        // beside the open-folder command.
                        items.Add(new AutoCompleteItem(folder.Name, null)
                        {
                            Type = "Folder",
                            Command = DialogCommandCatalog.OpenFolder,
                            Data = folder.Uid,
                            Image = folderIcon,
                        });
                    }
                }
            }

            return items;
        }
    }
}
