using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Core;
using ElleRen.RibbonDefinition;
using GarreTix.Controls.ZoomControl;
using ElleRen.Sidebars.ProjectTree;
using GarreTix.Ribbon.RibbonControl;
using Xunit;

namespace Tests.Program
{
    public class MainWindowTests
    {
        static object Step(string name, params object[] args) =>
            typeof(AppCore).GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, args);

        internal static IEnumerable<Control> All(Control control) =>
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
            ((Task)Step("ValidateInstanceAsync")).Wait();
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
    
        [Fact]
        public void MainWindowOpensWhenPrintingIsGranted()
        {
            StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.Printing });
            using (var form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                Assert.NotNull(typeof(MainForm).GetField("printMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
            }
        }

        [Fact]
        public void ZoomActionsZoomTheDiagramAndTheZoomControlShowsIt()
        {
            using (var form = RibbonCommandTest.NewClassDiagram())
            {
                form.Show();
                var diagram = form.GetMdiChildren().OfType<ElleRen.Forms.EditorForm>().Single().DiagramControl;
                var zoomControl = All(form).OfType<ZoomControl>().Single();

                form.ApplicationProcessor.Execute(UIActionCatalog.ZoomIn.Command);
                Assert.True(diagram.Zoom > 1);
                Assert.Equal(diagram.Zoom, zoomControl.Zoom);

                form.ApplicationProcessor.Execute(UIActionCatalog.Zoom100.Command);
                Assert.Equal(1f, diagram.Zoom);
                Assert.Equal(1f, zoomControl.Zoom);

                zoomControl.Zoom = 2f;
                Assert.Equal(2f, diagram.Zoom);
            }
        }
    }
}
