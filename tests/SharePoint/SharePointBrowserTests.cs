/*
 * Exercises the SharePoint plug-in only through the IRepositoryBrowser contract, against a local
 * folder that holds one Documents library. Each test gets its own configured and initialized
 * browser from the constructor, and Dispose releases the browser and deletes that test's folder.
 * The tests cover saving, listing and loading a file, creating, renaming and deleting folders and
 * files, and a rename onto a taken name.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using SharePointRepositoryBrowser;
using ThirdPartyRepositoryBrowser.Core;
using Xunit;

namespace Tests.SharePoint
{
    /// <summary>
    /// The SharePoint plug-in through its contract, on a local folder that stands for the site.
    /// </summary>
    public class SharePointBrowserTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each test instance keeps every test's site folder apart.
        /// </summary>
        private readonly string site = Path.Combine(Path.GetTempPath(), "sp-" + Guid.NewGuid().ToString("N"));
        private readonly IRepositoryBrowser browser;

        public SharePointBrowserTests()
        {
            Directory.CreateDirectory(Path.Combine(site, "Documents"));
            var config = new RepositoryConfiguration();
            config.SetValue("Domain", site);
            config.SetValue("UserName", "user");
            config.SetValue("Password", "secret");
            browser = new SharePointBrowser();
            // The configuration is assigned before Initialize is called.
            browser.Configuration = config;
            browser.Initialize();
        }

        public void Dispose()
        {
            browser.Dispose();
            // The browser is released first, then its site folder is deleted recursively.
            Directory.Delete(site, true);
        }

        [Fact]
        public void SavesListsAndLoadsAProjectInALibrary()
        {
            // Documents is the only folder in the site, so it is the single root folder, which is
            // the library.
            IRepositoryFolder library = browser.GetRootFolders().Single();
            Assert.Equal("Documents", library.Name);

            Assert.True(browser.Save(library.Path, "model.simp", new MemoryStream(Encoding.UTF8.GetBytes("<project/>"))));

            IRepositoryItem item = browser.GetItems(library.Path, "*.simp").Single();
            // "<project/>" is ten ASCII characters, so its UTF-8 form is 10 bytes and the stored
            // length is 10.
            Assert.Equal(10, ((IRepositoryFile)item).Length);
            // The *.txt pattern must leave out the .simp file.
            Assert.Empty(browser.GetItems(library.Path, "*.txt"));
            using (var reader = new StreamReader(browser.Load(item.Path)))
                Assert.Equal("<project/>", reader.ReadToEnd());
            Assert.True(File.Exists(Path.Combine(site, "Documents", "model.simp")));
        }

        [Fact]
        public void CreatesRenamesAndDeletesFoldersAndFiles()
        {
            IRepositoryPath documents = browser.GetPath("/Documents");
            browser.CreateFolder(documents, "Old");
            IRepositoryFolder folder = browser.GetFolders(documents).Single();
            Assert.True(browser.Rename(folder, "New"));
            Assert.Equal("New", browser.GetFolders(documents).Single().Name);

            // CombinePath joins the library path with a relative path into the subfolder, and this
            // Save overload takes the whole file path.
            browser.Save(browser.CombinePath(documents, "New/a.simp"), new MemoryStream(new byte[] { 1 }));
            IRepositoryPath newFolder = browser.GetPath("/Documents/New");
            IRepositoryItem file = browser.GetItems(newFolder, null).Single();
            Assert.True(browser.Rename(file, "b.simp"));
            // Path ids run with slashes from the site root, so the parent of /Documents/New has
            // the id /Documents.
            Assert.Equal("/Documents", browser.GetParentFolder(newFolder).Id);

            IRepositoryItem renamed = browser.GetItems(newFolder, null).Single();
            Assert.Equal("b.simp", renamed.Name);
            Assert.True(browser.Delete(renamed));
            Assert.True(browser.Delete(browser.GetFolders(documents).Single()));
            // After the file and then its folder are deleted, a null pattern finds nothing left in
            // the library.
            Assert.Empty(browser.GetItems(documents, null));
        }

        [Fact]
        public void RenameOntoAnExistingFileFailsAndKeepsBoth()
        {
            IRepositoryPath documents = browser.GetPath("/Documents");
            browser.Save(documents, "a.simp", new MemoryStream(new byte[] { 1 }));
            browser.Save(documents, "b.simp", new MemoryStream(new byte[] { 2 }));

            // Renaming a.simp to the existing b.simp returns false, and both files are still there
            // afterwards.
            Assert.False(browser.Rename(browser.GetFiles(documents, "a.*").Single(), "b.simp"));
            Assert.Equal(2, browser.GetFiles(documents, null).Count);
        }
    }
}
