/*
 * Drives the browser dialog the way the program opens it, with the SharePoint plug-in loaded
 * through the factory from its own assembly file and a temporary local folder standing for the
 * site. The dialog is set to Save mode with a project filter, pointed at the library, given a bare
 * name and made to save a stream.
 */
using System;
using System.IO;
using SharePointRepositoryBrowser;
using ThirdPartyRepositoryBrowser;
using ThirdPartyRepositoryBrowser.Core;
using ThirdPartyRepositoryBrowser.Forms;
using Xunit;

namespace Tests.SharePoint
{
    /// <summary>
    /// The browser dialog as the program opens it: the plug-in loaded from its file, saving in Save mode.
    /// </summary>
    public class RepositoryBrowserFormTests
    {
        [Fact]
        public void SavesThroughThePluginLoadedFromItsFileAndAddsTheFilterExtension()
        {
            string site = Path.Combine(Path.GetTempPath(), "spf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(site, "Documents"));
            // GetTempFileName creates an empty file, which then gets the project text that the
            // saved copy must match.
            string project = Path.GetTempFileName();
            File.WriteAllText(project, "<project/>");
            var config = new RepositoryConfiguration();
            config.SetValue("Domain", site);
            config.SetValue("UserName", "user");
            config.SetValue("Password", "secret");
            try
            {
                using (RepositoryBrowserForm dialog = RepositoryCore.GetRepositoryBrowserForm(typeof(SharePointBrowser).Assembly.Location, null, config.GetString(), null))
                {
                    dialog.Mode = RepositoryBrowserFormMode.Save;
                    dialog.Filter = "Project|*.simp";
                    // Show opens the dialog modelessly, so the test keeps running while it is
                    // open.
                    dialog.Show();
                    dialog.CurrentPath = dialog.RepositoryBrowser.GetPath("/Documents");
                    // The name is typed without an extension. The assertion expects model.simp, so
                    // the extension comes from the filter's *.simp pattern.
                    dialog.Controls.Find("nameTextBox", true)[0].Text = "model";
                    using (FileStream stream = new FileStream(project, FileMode.Open, FileAccess.Read))
                        dialog.Save(stream);
                }
                Assert.Equal("<project/>", File.ReadAllText(Path.Combine(site, "Documents", "model.simp")));
            }
            finally
            {
                // The cleanup runs even when the assertion fails, and removes the site folder
                // recursively.
                Directory.Delete(site, true);
                File.Delete(project);
            }
        }
    }
}
