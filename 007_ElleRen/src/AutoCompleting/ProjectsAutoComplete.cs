/*
 * Lists the .simp project files directly in the user's Documents folder as autocomplete entries
 * that open a file by its full path. The folder is scanned once, on the first GetItems call. From
 * then on a FileSystemWatcher keeps that cached list in step through its created, deleted and
 * renamed handlers. Matching runs over the full path, ignoring case, or by word parts.
 */
using GarreTix.Controls.AdvancedAutoComplete;
using ElleRen.Actions;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.AutoCompleting
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class ProjectsAutoComplete : AutoCompleteDataSource
    {
        private AnyImage openProjectIcon;
        private System.IO.FileSystemWatcher watcher;
        /// <summary>
        /// Stays null until the first lookup; after that the watcher handlers add and remove full
        /// paths in it.
        /// </summary>
        List<string> fileNames = null;

        public ProjectsAutoComplete()
        {
            InitializeWatcher();
            this.openProjectIcon = SvgIcon.FromBytes(Resources.Open1);
        }

        private void InitializeWatcher()
        {
            try
            {
                watcher = new System.IO.FileSystemWatcher(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "*.simp");
                watcher.Created += Watcher_Created;
                watcher.Deleted += Watcher_Deleted;
                watcher.Renamed += Watcher_Renamed;
            } catch { }
        }

        private void Watcher_Renamed(object sender, System.IO.RenamedEventArgs e)
        {
            fileNames.Remove(e.OldFullPath);
            fileNames.Add(e.FullPath);
        }

        private void Watcher_Deleted(object sender, System.IO.FileSystemEventArgs e)
        {
            fileNames.Remove(e.FullPath);
        }

        private void Watcher_Created(object sender, System.IO.FileSystemEventArgs e)
        {
            fileNames.Add(e.FullPath);
        }

        public override List<AutoCompleteItem> GetItems(string text)
        {
            if (fileNames == null)
                InitializeList();
            // Filtering runs through PLINQ without AsOrdered, so the item order may differ from
            // the list order. Because the whole path is tested, a text such as "Documents" matches
            // every file.
            List<AutoCompleteItem> items = fileNames.AsParallel().Where(fileName => fileName.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) != -1
                || GarreTix.Common.Utils.StringUtils.AreWordPartsMatched(fileName, text)).Select(x => (new AutoCompleteItem(x, "")
                {
                    Type = "ProjectFile",
                    Command = DialogCommandCatalog.OpenProject,
                    Data = x,
                    Image = openProjectIcon
                })).ToList();
            return items;
        }

        private void InitializeList()
        {
            string myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            string[] allProjectFiles = System.IO.Directory.GetFiles(myDocumentsPath, "*.simp");
            fileNames = new List<string>(allProjectFiles);
            // Events are switched on only after the list exists, so the handlers start from the
            // scanned contents.
            watcher.EnableRaisingEvents = true;
        }
    }
}
