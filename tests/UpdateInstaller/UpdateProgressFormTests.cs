/*
 * Checks that an UpdateProgressForm given a staged folder and an app folder overwrites app files
 * with staged ones, deletes app files marked by a ".delete" file, and leaves Start.info in neither
 * folder. The test pumps Windows Forms messages until a timer closes the modal form the result
 * shows, then checks the files.
 */
using UpdateInstaller;
using Xunit;

namespace Tests.UpdateInstallerTests
{
    public class UpdateProgressFormTests
    {
        [Fact]
        public void CopiesStagedFilesDeletesMarkedOnesAndRemovesStartInfo()
        {
            var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var staged = Directory.CreateDirectory(Path.Combine(root, "staged")).FullName;
            var app = Directory.CreateDirectory(Path.Combine(root, "app")).FullName;
            File.WriteAllText(Path.Combine(staged, "a.dll"), "new");
            // The empty marker names app/old.dll, which the asserts below expect to be gone.
            File.WriteAllText(Path.Combine(staged, "old.dll.delete"), "");
            File.WriteAllText(Path.Combine(staged, "Start.info"), "");
            File.WriteAllText(Path.Combine(app, "a.dll"), "old");
            File.WriteAllText(Path.Combine(app, "old.dll"), "old");

            using (new UpdateProgressForm(staged, app))
            using (var user = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // The user closes the result's message box.
                bool answered = false;
                // Each tick closes every open modal form and sets answered, which ends the wait
                // loop below.
                user.Tick += (s, e) => System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(x => x.Modal).ToList().ForEach(x => { x.Close(); answered = true; });
                user.Start();
                var deadline = DateTime.Now.AddSeconds(30);
                // DoEvents keeps form and timer messages flowing on this thread; the 30-second
                // deadline ends the wait if no modal form appears.
                while (!answered && DateTime.Now < deadline)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(50);
                }
            }

            Assert.False(File.Exists(Path.Combine(staged, "Start.info")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(app, "a.dll")));
            Assert.False(File.Exists(Path.Combine(app, "old.dll")));
            Assert.False(File.Exists(Path.Combine(app, "Start.info")));
            Assert.False(File.Exists(Path.Combine(app, "old.dll.delete")));
            Directory.Delete(root, true);
        }
    }
}
