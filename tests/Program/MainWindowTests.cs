using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Sidebars.ProjectTree;
using GarreTix.Ribbon.RibbonControl;
using Xunit;

namespace Tests.Program
{
    public class MainWindowTests
    {
        static object Step(string name, params object[] args) =>
            typeof(AppCore).GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, args);

        static IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => All(child).Prepend(child));

        /// <summary>
        /// AppCore.Main's steps before its main window, behind the edition, licence and evaluation
        /// checks; only its modal dialogs (demo, evaluation period) are left out.
        /// </summary>
        internal static void StartBehindTheChecks()
        {
            Step("LoadSettings", false);
            GarreTix.Controls.ApplicationDefaults.ApplicationSettings = ElleRen.Properties.Settings.Default;
            Step("LoadLanguage");
            Step("ChooseEdition");
            // No team server runs for the tests: the floating licence is asked of none (refused at once, not
            // after the connection timeout), then the address stands as the settings hold it.
            string serverAddress = ElleRen.Properties.Settings.Default.ServerAddress;
            ElleRen.Properties.Settings.Default.ServerAddress = "";
            ((Task)Step("ValidateInstanceAsync")).Wait();
            ElleRen.Properties.Settings.Default.ServerAddress = serverAddress;
            Step("InitializeEvaluationDate");
            Step("InitializeApplication", new object[] { null });
            Assert.True((bool)Step("CanSoftwareBeUsed"));
        }

        [Fact]
        public void MainWindowOpensWithRibbonProjectTreeAndEmptyDiagramArea()
        {
            StartBehindTheChecks();
            using (var form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                var controls = All(form).ToList();

                Assert.Contains(controls, c => c is RibbonBar && c.Visible);
                Assert.Contains(controls, c => c is ProjectTreeSidebar);
                var diagramArea = controls.Single(c => c.Name == "tabPanel");
                Assert.True(diagramArea.Visible);
                Assert.Empty(form.GetMdiChildren());
            }
        }
    }
}
