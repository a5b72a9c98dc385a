using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using ThirdPartyRepositoryBrowser.Core;

namespace ElleRen.Core
{
    public partial class ApplicationProfile
    {
        /// <summary>The plug-in that browses each kind of repository, loaded by its file name from the program's folder.</summary>
        private static readonly Dictionary<PathKind, string> repositoryBrowserFiles = new Dictionary<PathKind, string>
        {
            { PathKind.Sharepoint, "SharePointRepositoryBrowser.dll" }
        };

        /// <summary>The configuration each kind's browser is given (the SharePoint one from the program's settings).</summary>
        public Dictionary<PathKind, RepositoryConfiguration> RepositoryConfigurations { get; } = new Dictionary<PathKind, RepositoryConfiguration>();

        /// <summary>
        /// The initialized browser of the repository kind; null for a kind that no plug-in browses
        /// or when its plug-in is not deployed.
        /// </summary>
        public IRepositoryBrowser GetRepositoryBrowser(PathKind kind)
        {
            if (!repositoryBrowserFiles.TryGetValue(kind, out string fileName))
                return null;
            string path = Path.Combine(ApplicationPaths.Instance.ExePath, fileName);
            if (!File.Exists(path))
                return null;
            Type type = Assembly.LoadFrom(path).GetTypes().First(t => typeof(IRepositoryBrowser).IsAssignableFrom(t) && !t.IsAbstract);
            var browser = (IRepositoryBrowser)Activator.CreateInstance(type);
            browser.Configuration = RepositoryConfigurations.TryGetValue(kind, out var configuration) ? configuration : new RepositoryConfiguration();
            browser.Initialize();
            return browser;
        }

        /// <summary>
        /// When each file of this computer was last written, null for a missing one; files of
        /// other places are left out (their entries keep what they knew).
        /// </summary>
        public Task<Dictionary<GarreTixPath, DateTime?>> GetLastChangesAsync(List<GarreTixPath> paths)
        {
            return Task.Run(() => paths.Where(x => x.Kind == PathKind.LocalComputer).Distinct()
                .ToDictionary(x => x, x => File.Exists(LocalPath(x)) ? File.GetLastWriteTime(LocalPath(x)) : (DateTime?)null));
        }
    }
}
