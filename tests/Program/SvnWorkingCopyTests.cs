/*
 * Creates a repository in a temporary folder with the svnadmin tool and makes two working copies
 * with the svn command-line tool. It then drives the main window's commit and update commands
 * while a timer answers the modal dialogs they open. A change committed from the second working
 * copy must reach the open project through the update.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Actions;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.Svn;
using Xunit;

namespace Tests.Program
{
    public class SvnWorkingCopyTests
    {
        /// <summary>
        /// The open project is added and committed to a local repository; another working copy's
        /// change comes back through the update, which reopens the project in the main window.
        /// </summary>
        [Fact]
        public void ProjectIsCommittedAndUpdatedFromTheRepository()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string url = "file://" + Path.Combine(root, "repo");
            Directory.CreateDirectory(root);
            Run("svnadmin", "create", Path.Combine(root, "repo"));
            Run("svn", "checkout", url, Path.Combine(root, "anna"));
            Run("svn", "checkout", url, Path.Combine(root, "ben"));
            string annasFile = Path.Combine(root, "anna", "team.simp");
            string bensFile = Path.Combine(root, "ben", "team.simp");
            new SimXmlWriter(new Project("Team"), ImageSaveType.EmbedImage).Save(annasFile);

            MainWindowTests.StartBehindTheChecks();
            using (var form = new MainForm())
            using (var user = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // The user writes the log message in the commit dialog; the results' messages are closed.
                user.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList().ForEach(x =>
                {
                    // The commit dialog is filled in and confirmed; any other modal form is
                    // closed, so a result message never keeps the command waiting.
                    if (x is CommitForm)
                    {
                        x.Controls["messageTextBox"].Text = "first version";
                        ((Button)x.Controls["commitButton"]).PerformClick();
                    }
                    else
                        x.Close();
                });
                // The timer starts before any command runs, since Execute waits inside the modal
                // dialogs and only the timer's ticks can answer them.
                user.Start();
                form.Show();
                form.SetProject(ProjectHelper.LoadProject(annasFile, false, false, false));

                form.ApplicationProcessor.Execute(DialogCommandCatalog.CommitProjectToSvn);
                // The log is polled rather than read once, because the commit may finish only
                // after more window messages have been processed.
                Assert.True(Until(() => Run("svn", "log", url).Contains("first version")));
                // The second working copy renames the project and commits it, so the repository
                // holds a revision newer than the first working copy.
                Run("svn", "update", Path.Combine(root, "ben"));
                Project bensProject = ProjectHelper.LoadProject(bensFile, false, false, false);
                bensProject.Name = "Team of two";
                new SimXmlWriter(bensProject, ImageSaveType.EmbedImage).Save(bensFile);
                Run("svn", "commit", "-m", "renamed", bensFile);

                form.ApplicationProcessor.Execute(DialogCommandCatalog.UpdateProjectFromSvn);
                // The null-conditional covers the moment when the update is reopening the project
                // and none is set yet.
                Assert.True(Until(() => form.Project?.Name == "Team of two"));
            }
            Directory.Delete(root, true);
        }

        /// <summary>Runs the window's messages until the condition holds, for at most ten seconds.</summary>
        static bool Until(System.Func<bool> condition)
        {
            // 100 rounds of 100 ms make the ten seconds; the condition is checked once more after
            // the loop, so a condition that becomes true in the last round still passes.
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            return condition();
        }

        static string Run(string command, params string[] arguments)
        {
            // Each argument is wrapped in double quotes, so paths with spaces stay one argument.
            var start = new ProcessStartInfo(command, string.Join(" ", arguments.Select(x => "\"" + x + "\""))) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(start))
            {
                // Standard output is read to the end before waiting, so a full output pipe cannot
                // hold the child process back from exiting.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // A nonzero exit fails the test with the whole command line in the message.
                Assert.True(process.ExitCode == 0, command + " " + string.Join(" ", arguments) + " failed");
                return output;
            }
        }
    }
}
