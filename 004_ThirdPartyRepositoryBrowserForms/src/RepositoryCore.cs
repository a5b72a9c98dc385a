using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ThirdPartyRepositoryBrowser.Core;
using ThirdPartyRepositoryBrowser.Forms;

namespace ThirdPartyRepositoryBrowser
{
    /// <summary>
    /// Opens the repository browser dialog on a plug-in that is loaded from its assembly file.
    /// </summary>
    public static class RepositoryCore
    {
        /// <summary>
        /// Creates the plug-in's browser (the named type, or else the first class of the assembly
        /// that implements IRepositoryBrowser), hands it the configuration written by
        /// RepositoryConfiguration.GetString and initializes it. The owner is the window the
        /// dialog will be shown over.
        /// </summary>
        public static RepositoryBrowserForm GetRepositoryBrowserForm(string assemblyPath, string? browserTypeName, string configuration, IWin32Window owner)
        {
            Assembly assembly = Assembly.LoadFrom(assemblyPath);
            Type type = browserTypeName != null
                ? assembly.GetType(browserTypeName, true)
                : assembly.GetTypes().First(t => typeof(IRepositoryBrowser).IsAssignableFrom(t) && !t.IsAbstract);
            IRepositoryBrowser browser = (IRepositoryBrowser)Activator.CreateInstance(type);
            RepositoryConfiguration repositoryConfiguration = new RepositoryConfiguration();
            repositoryConfiguration.Parse(configuration);
            browser.Configuration = repositoryConfiguration;
            browser.Initialize();
            return new RepositoryBrowserForm(browser);
        }
    }
}
