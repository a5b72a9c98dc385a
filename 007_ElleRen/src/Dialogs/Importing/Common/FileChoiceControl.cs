namespace ElleRen.Dialogs.Importing.Common
{
    using ElleRen.Svg;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text;
    using System.Windows.Forms;
    using ElleRen.Resources.Properties;

    /// <summary>
    /// Selects files by creating a <see cref="FastTree.FastTree"/> gui which
    /// can process a folder structure.
    /// </summary>
    public partial class FileChoiceControl : UserControl
    {
        /// <summary>
        /// Feeds only the open-file dialog filter. Folder scans use FileFilters, so the two are
        /// configured separately.
        /// </summary>
        private List<FileFormat> fileFormats = new();

        /// <summary>
        /// Gets the file formats which should be recognized by the browsers.
        /// </summary>
        /// <value>The file format with informations about what file extensions are supported.</value>
        public List<FileFormat> FileFormats
        {
            get { return fileFormats; }
        }

        /// <summary>
        /// Passed unchanged as search patterns when a whole folder is added.
        /// </summary>
        private string[] fileFilters = ["*"];

        /// <summary>
        /// Gets or sets the file filters which should be used to search folders.
        /// </summary>
        /// <value>The file filters.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] FileFilters
        {
            get
            {
                return fileFilters;
            }
            set
            {
                fileFilters = value;
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="FileChoiceControl" /> class.
        /// </summary>
        public FileChoiceControl()
        {
            InitializeComponent();

            // The keys "folder" and "file" must match the ImageKey values set by
            // FileTreeExtensions.
            var imageList = new AnyImageList();
            imageList.AddImage("folder", SvgIcon.FromBytes(Resources.Folder1));
            imageList.AddImage("file", SvgIcon.FromBytes(Resources.SourceCode1));
            filesTree.ImageList = imageList;
        }

        private void addFilesButton_Click(object sender, EventArgs e)
        {
            openFileDialog.Multiselect = true;
            openFileDialog.Filter = GetFilter();
            // Chosen files are appended as top-level nodes. Existing nodes stay, and a file picked
            // twice appears twice.
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string[] files = openFileDialog.FileNames;
                filesTree.AddFiles(files);
            }
        }

        /// <summary>
        /// Example: FileFormat("Model", "xml", "xmi") gives "Model|*.xml;*.xmi|All files|*.*". A
        /// format with no extensions leaves an empty pattern after its name.
        /// </summary>
        private string GetFilter()
        {
            StringBuilder b = new StringBuilder();
            foreach (FileFormat format in fileFormats)
            {
                b.Append(format.FormatName);
                b.Append("|");
                if (format.Extensions.Length > 0)
                {
                    foreach (string extension in format.Extensions)
                    {
                        b.Append("*.");
                        b.Append(extension);
                        b.Append(";");
                    }
                    // Drops the ";" after the last extension.
                    b.Remove(b.Length-1, 1);
                }
                b.Append("|");
            }
            // Always added last, so the filter still has an entry when FileFormats is empty.
            b.Append("All files|*.*");
            return b.ToString();
        }

        private void addDirectoryButton_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                string[] ext = fileFilters;
                filesTree.AddFoldersAndFiles(folderBrowserDialog.SelectedPath, ext);
            }
        }

        private void selectAllButton_Click(object sender, EventArgs e)
        {
            filesTree.CheckAllVisible();
        }

        private void noneButton_Click(object sender, EventArgs e)
        {
            filesTree.UncheckAllVisible();
        }

        private void invertButton_Click(object sender, EventArgs e)
        {
            filesTree.InvertCheckedVisible();
        }

        /// <summary>
        /// Gets the selected file names.
        /// </summary>
        /// <returns>File names to import.</returns>
        public string[] GetSelectedFileNames()
        {
            // Returns the paths of checked file nodes only.
            return filesTree.GetSelectedFileNames();
        }
    }
}
