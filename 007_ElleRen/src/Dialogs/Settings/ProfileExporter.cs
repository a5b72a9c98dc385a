/*
 * Packs the application's settings and a chosen set of profile folders and files into one new zip
 * archive. Callers fill ProfileFolders and ProfileFiles and then call Export, or they call
 * ExportAll, which first adds the standard application folders. Export writes a userSettings.xml
 * entry first, then each existing folder tree, then each existing file. Paths that do not exist
 * are skipped without error. The settings entry is a flat list of name/value strings, built by
 * reflection over the default settings object, which ProfileImporter reads back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using System.IO.Compression;
using ElleRen.Core;
using GarreTix.Common.Drawing;
using System.Drawing.Printing;

namespace ElleRen.Dialogs.Settings
{
    using Properties = ElleRen.Properties;

    public class ProfileExporter
    {
        /// <summary>
        /// Absolute folder paths. Each folder is stored in the archive under its last path segment,
        /// so C:\Data\Macros becomes entries under Macros.
        /// </summary>
        public List<string> ProfileFolders { get; } = new List<string>();
        /// <summary>
        /// Absolute file paths, added after the folders. See AddFileToZip for the entry names they
        /// get.
        /// </summary>
        public List<string> ProfileFiles { get; } = new List<string>();

        public ProfileExporter()
        {
        }

        public void Export(string outputFileName)
        {
            ZipSettingsAndProfile(ProfileFolders, ProfileFiles, outputFileName);
        }

        private void SaveSettingsToFile(string filename)
        {
            var settings = Properties.Settings.Default;

            XmlSerializer serializer = new XmlSerializer(typeof(Properties.Settings));
            using (StreamWriter writer = new StreamWriter(filename))
            {
                serializer.Serialize(writer, settings);
            }
        }

        private void SaveSettingsToStream(Stream stream)
        {
            var settings = Properties.Settings.Default;

            var list = new List<SerializableKeyValuePair>();

            // The current culture is swapped for the invariant one so that ToString on numbers and
            // dates gives culture-neutral text, e.g. 1.5 rather than 1,5. The finally block puts
            // the old culture back even if serialization throws.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

                Type settingsType = settings.GetType();


                PropertyInfo[] properties = settingsType.GetProperties(BindingFlags.Instance | BindingFlags.Public);

                foreach (PropertyInfo property in properties)
                {
                    // Only plain read/write properties are kept. Indexers need index arguments,
                    // and read-only properties could not be set again on import.
                    if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    {
	                    object value = property.GetValue(settings);
	                    // Values are stored as their ToString text, and a null value stays a null
	                    // Value. ProfileImporter.ConvertFromString has to parse exactly this text.
	                    string serializedValue = value?.ToString();
	                    list.Add(new SerializableKeyValuePair(property.Name, serializedValue));
                    }
                }

                // Serialize the list to the stream

                XmlSerializer serializer = new XmlSerializer(typeof(List<SerializableKeyValuePair>));
                serializer.Serialize(stream, list);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        private void ZipSettingsAndProfile(IEnumerable<string> folders, IEnumerable<string> files, string zipFilePath)
        {
            // Create mode starts a new archive. ZipFile.Open throws if a file already exists at
            // zipFilePath, so callers need a path that is not yet taken.
            using (ZipArchive archive = ZipFile.Open(zipFilePath, ZipArchiveMode.Create))
            {
                // Add userSettings.xml to the zip
                var entry = archive.CreateEntry("userSettings.xml");
                // The entry stream is disposed before the next entry is created, because Create
                // mode does not allow new entries while an earlier one is still open.
                using (Stream stream = entry.Open())
                {
                    SaveSettingsToStream(stream);
                }

                // Add each folder
                foreach (var folder in folders)
                {
                    if (Directory.Exists(folder))
                    {
                        AddFolderToZip(archive, folder, Path.GetFileName(folder));
                    }
                }

                // Add each file
                foreach (var file in files)
                {
                    if (File.Exists(file))
                    {
                        AddFileToZip(archive, file, Path.GetFileName(file));
                    }
                }
            }
        }

        /// <summary>
        /// Walks the folder depth-first and creates one entry per file, with a relative path built
        /// from entryName. For example, C:\Data\Macros\Sub\a.mac becomes Macros\Sub\a.mac. Empty
        /// folders produce no entries at all.
        /// </summary>
        private void AddFolderToZip(ZipArchive zip, string folderPath, string entryName)
        {
            var directoryInfo = new DirectoryInfo(folderPath);

            // Add files in the current folder
            foreach (var file in directoryInfo.GetFiles())
            {
                zip.CreateEntryFromFile(file.FullName, Path.Combine(entryName, file.Name));
            }

            // Recursively add subfolders
            foreach (var subFolder in directoryInfo.GetDirectories())
            {
                AddFolderToZip(zip, subFolder.FullName, Path.Combine(entryName, subFolder.Name));
            }
        }

        /// <summary>
        /// entryName is already the file's own name and is combined with that name again. On
        /// Windows, C:\Data\a.xml is therefore stored as a.xml\a.xml.
        /// </summary>
        private void AddFileToZip(ZipArchive zip, string filePath, string entryName)
        {
            var fileInfo = new FileInfo(filePath);
            zip.CreateEntryFromFile(fileInfo.FullName, Path.Combine(entryName, fileInfo.Name));
        }
    
        /// <summary>
        /// Appends the twelve standard profile folders from ApplicationPaths to ProfileFolders,
        /// keeping any paths already there, and then exports.
        /// </summary>
        public void ExportAll(string fileName)
        {
            ProfileFolders.Add(ApplicationPaths.Instance.CustomDiagramsPath);
            ProfileFolders.Add(ApplicationPaths.Instance.DesignPatternsPath);
            ProfileFolders.Add(ApplicationPaths.Instance.DiagramTemplatesPath);
            ProfileFolders.Add(ApplicationPaths.Instance.EnvironmentPath);
            ProfileFolders.Add(ApplicationPaths.Instance.FiltersPath);
            ProfileFolders.Add(ApplicationPaths.Instance.GraphicsPath);
            ProfileFolders.Add(ApplicationPaths.Instance.ListsPath);
            ProfileFolders.Add(ApplicationPaths.Instance.MacroPath);
            ProfileFolders.Add(ApplicationPaths.Instance.ReportsPath);
            ProfileFolders.Add(ApplicationPaths.Instance.StyleSetsPath);
            ProfileFolders.Add(ApplicationPaths.Instance.TemplatesPath);
            ProfileFolders.Add(ApplicationPaths.Instance.TypeSetsPath);

            Export(fileName);
        }
    }
}
