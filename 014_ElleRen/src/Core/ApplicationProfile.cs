using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace ElleRen.Core
{
    /// <summary>
    /// The user's profile: the folders of ApplicationPaths that hold filters, style sets, templates,
    /// reports and lists, and the file work on GarreTixPath places of this computer.
    /// </summary>
    public partial class ApplicationProfile
    {
        public static ApplicationProfile Default { get; } = new ApplicationProfile();

        /// <summary>
        /// The team server's repository folders for what all its projects share: global tasks,
        /// the profile's lists and the common data repository.
        /// </summary>
        public const string ServerGlobalPath = "Global";
        public const string ServerTasksPath = ServerGlobalPath + "/Tasks";
        public const string ServerListsPath = ServerGlobalPath + "/Lists";
        public const string ServerCommonRepositoryPath = ServerGlobalPath + "/CommonData";

        /// <summary>
        /// Where the common data (templates, lists, type sets ...) is taken from.
        /// </summary>
        public CommonDataMode CommonDataMode { get; set; }

        private static ApplicationPaths Paths => ApplicationPaths.Instance;

        /// <summary>
        /// The folder of the profile that holds files of the kind.
        /// </summary>
        public string GetFolder(ApplicationProfileFileKind kind)
        {
            switch (kind)
            {
                case ApplicationProfileFileKind.Graphics: return Paths.GraphicsPath;
                case ApplicationProfileFileKind.DocumentationTemplates: return Paths.DocumentationTemplatesPath;
                case ApplicationProfileFileKind.InteractiveDocumentationTemplates: return Paths.InteractiveDocumentationTemplatesPath;
                case ApplicationProfileFileKind.SourceCodeTemplates:
                case ApplicationProfileFileKind.SourceCodeTemplateSettings: return Paths.CodeTemplatesPath;
                case ApplicationProfileFileKind.BuiltInSourceCodeTemplates: return Paths.SystemCodeTemplatesPath;
                case ApplicationProfileFileKind.Filters: return Paths.FiltersPath;
                case ApplicationProfileFileKind.StyleSets: return Paths.StyleSetsPath;
                case ApplicationProfileFileKind.TypeSets: return Paths.TypeSetsPath;
                case ApplicationProfileFileKind.DiagramTemplates: return Paths.DiagramTemplatesPath;
                case ApplicationProfileFileKind.Reports:
                case ApplicationProfileFileKind.Surveys:
                case ApplicationProfileFileKind.SimulationVariableSets: return Path.Combine(Paths.ProfilePath, kind.ToString());
                default: return Paths.ListsPath;
            }
        }

        /// <summary>
        /// The one file that holds a list kept in the profile (default names, tagged values,
        /// stereotypes, connection strings).
        /// </summary>
        public GarreTixPath GetStandardFilePath(ApplicationProfileFileKind kind, CommonDataMode mode)
        {
            if (mode == CommonDataMode.Server)
                return new GarreTixPath(PathKind.ServerRepository, ServerListsPath + "/" + kind + ".xml");
            return new GarreTixPath(PathKind.LocalComputer, Path.Combine(GetFolder(kind), kind + ".xml"));
        }

        public Task SaveStandardFileAsync(ApplicationProfileFileKind kind, string text)
        {
            SaveTextFile(GetStandardFilePath(kind, CommonDataMode), text);
            return Task.CompletedTask;
        }

        public GarreTixPath GetFilePathFromFilters(string fileName, bool createFolder, CommonDataMode mode)
        {
            return GetFilePath(ApplicationProfileFileKind.Filters, fileName, createFolder);
        }

        public GarreTixPath GetFilePathFromStyleSets(string fileName, bool createFolder, CommonDataMode mode)
        {
            return GetFilePath(ApplicationProfileFileKind.StyleSets, fileName, createFolder);
        }

        public GarreTixPath GetFilePathFromReports(string fileName, bool createFolder)
        {
            return GetFilePath(ApplicationProfileFileKind.Reports, fileName, createFolder);
        }

        /// <summary>
        /// The folder of a language's source-code templates.
        /// </summary>
        public GarreTixPath GetFilePathFromSourceCodeTemplates(string languageId)
        {
            return GetFilePath(ApplicationProfileFileKind.SourceCodeTemplates, languageId, false);
        }

        private GarreTixPath GetFilePath(ApplicationProfileFileKind kind, string fileName, bool createFolder)
        {
            string folder = GetFolder(kind);
            if (createFolder)
                Directory.CreateDirectory(folder);
            return new GarreTixPath(PathKind.LocalComputer, Path.Combine(folder, fileName));
        }

        public IEnumerable<GarreTixPath> ListFiles(ApplicationProfileFileKind kind, string searchPattern, SearchOption searchOption)
        {
            return ListFiles(new GarreTixPath(PathKind.LocalComputer, GetFolder(kind)), searchPattern, searchOption);
        }

        /// <summary>
        /// The files of a folder that match the pattern (all when it is null); none when the
        /// folder does not exist.
        /// </summary>
        public IEnumerable<GarreTixPath> ListFiles(GarreTixPath folder, string searchPattern, SearchOption searchOption)
        {
            if (!FolderExists(folder))
                return Enumerable.Empty<GarreTixPath>();
            return Directory.GetFiles(folder.Path, searchPattern ?? "*", searchOption)
                .Select(x => new GarreTixPath(folder.Kind, x, folder.Server)).ToArray();
        }

        /// <summary>
        /// Creates the profile's folders; with copyBuiltInTemplates, the program's source-code
        /// templates that the profile does not have yet are copied into it.
        /// </summary>
        public void CreateUserProfile(bool copyBuiltInTemplates)
        {
            Paths.CreateProfileDirectoryTree();
            if (copyBuiltInTemplates && Directory.Exists(Paths.SystemCodeTemplatesPath))
                CopyDirectory(Paths.SystemCodeTemplatesPath, Paths.CodeTemplatesPath, false);
        }

        /// <summary>
        /// The file's text; null for a missing file unless throwIfMissing.
        /// </summary>
        public string LoadTextFile(GarreTixPath path, bool throwIfMissing)
        {
            if (!throwIfMissing && !FileExists(path))
                return null;
            return File.ReadAllText(LocalPath(path));
        }

        public void SaveTextFile(GarreTixPath path, string text)
        {
            CreateParent(path);
            File.WriteAllText(LocalPath(path), text, Encoding.UTF8);
        }

        public void SaveByteFile(GarreTixPath path, byte[] bytes)
        {
            CreateParent(path);
            File.WriteAllBytes(LocalPath(path), bytes);
        }

        public XmlTextWriter GetXmlTextWriter(GarreTixPath path)
        {
            CreateParent(path);
            return new XmlTextWriter(LocalPath(path), Encoding.UTF8);
        }

        public void SaveImage(Image image, ImageFormat format, GarreTixPath path)
        {
            CreateParent(path);
            image.Save(LocalPath(path), format);
        }

        /// <summary>
        /// A copy of the image, so that the file is not kept open.
        /// </summary>
        public Image LoadImage(GarreTixPath path)
        {
            using (var image = Image.FromFile(LocalPath(path)))
                return new Bitmap(image);
        }

        public bool FileExists(GarreTixPath path)
        {
            return path != null && File.Exists(LocalPath(path));
        }

        public bool FolderExists(GarreTixPath path)
        {
            return path != null && Directory.Exists(LocalPath(path));
        }

        public void CreateDirectory(GarreTixPath path)
        {
            Directory.CreateDirectory(LocalPath(path));
        }

        public void DeleteFile(GarreTixPath path)
        {
            File.Delete(LocalPath(path));
        }

        public void DeleteDirectory(GarreTixPath path, bool recursive)
        {
            Directory.Delete(LocalPath(path), recursive);
        }

        public void Move(GarreTixPath source, GarreTixPath target)
        {
            CreateParent(target);
            File.Move(LocalPath(source), LocalPath(target));
        }

        public void CopyDirectoryRecursively(GarreTixPath source, GarreTixPath target)
        {
            CopyDirectory(LocalPath(source), LocalPath(target), true);
        }

        /// <summary>Copies the folder tree; files already in the target are kept unless overwrite is set.</summary>
        public void CopyDirectoryRecursively(GarreTixPath source, GarreTixPath target, bool overwrite)
        {
            CopyDirectory(LocalPath(source), LocalPath(target), overwrite);
        }

        /// <summary>
        /// The path itself when no file is there; otherwise the first free "name (n).ext".
        /// </summary>
        public GarreTixPath GetFreeFileName(GarreTixPath path)
        {
            string local = LocalPath(path);
            string folder = Path.GetDirectoryName(local);
            string name = Path.GetFileNameWithoutExtension(local);
            string extension = Path.GetExtension(local);
            string free = local;
            for (int i = 1; File.Exists(free); i++)
                free = Path.Combine(folder, name + " (" + i + ")" + extension);
            return new GarreTixPath(path.Kind, free, path.Server);
        }

        private static void CopyDirectory(string source, string target, bool overwrite)
        {
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(target, file.Substring(source.Length).TrimStart(Path.DirectorySeparatorChar));
                if (!overwrite && File.Exists(copy))
                    continue;
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy, overwrite);
            }
        }

        private void CreateParent(GarreTixPath path)
        {
            string folder = Path.GetDirectoryName(LocalPath(path));
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// Only places on this computer are reached here; the server repository and SharePoint have
        /// their own clients.
        /// </summary>
        private static string LocalPath(GarreTixPath path)
        {
            if (path.Kind != PathKind.LocalComputer)
                throw new IOException("'" + path + "' is not on this computer (" + path.Kind + ").");
            return path.Path;
        }
    }
}
