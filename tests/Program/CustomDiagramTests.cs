using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems.Custom;
using ElleRen.CustomDiagramCreation;
using ElleRen.Core.Diagrams.Custom;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DiagramTemplates;
using ElleRen.Core.ProjectXml;
using ElleRen.Dialogs.CommonFileSaveDialog;
using ElleRen.RibbonDefinition;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// Diagrams of the user's own kinds and diagram templates, from the main window.
    /// </summary>
    public class CustomDiagramTests
    {
        /// <summary>
        /// A custom diagram added for a saved definition follows that definition, and the project
        /// file keeps which one.
        /// </summary>
        [Fact]
        public void ACustomDiagramFollowsTheDefinitionItWasAddedFor()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var definition = new CustomDiagramDefinition { Name = "Harbour Cranes" };
            definition.Save(Path.Combine(ApplicationPaths.Instance.CustomDiagramsPath, "HarbourCranes.simcd"));
            CustomDiagramManager.Instance.RefreshList();
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.ExpectedDevelopment });

            mainForm.ApplicationProcessor.Execute(UIActionCatalog.CustomDiagrams.Command, new CommandArgument(definition.Id));

            var diagram = Assert.IsType<CustomDiagram>(mainForm.ApplicationProcessor.ContextDiagram);
            Assert.Equal("Harbour Cranes", diagram.CustomDiagramDefinition.Name);
            Assert.NotEqual(definition.Id, diagram.Uid);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".simp");
            new SimXmlWriter(mainForm.Project, ImageSaveType.EmbedImage).Save(file);
            var reopened = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, file)).Load().GetAllDiagrams().OfType<CustomDiagram>().Single();
            Assert.Equal(definition.Id, reopened.SubTypeID);
        }

        /// <summary>
        /// A diagram saved as a template is listed by the diagram template library, which the
        /// gallery and the manager show, and opens from there.
        /// </summary>
        [Fact]
        public void ADiagramSavedAsATemplateIsListedAndOpens()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<SimpleSaveDialog>().FirstOrDefault();
                if (dialog == null) return;
                timer.Stop();
                dialog.FileName = "Port template";
                dialog.DialogResult = DialogResult.OK;
            };
            timer.Start();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.CreateDiagramTemplate.Command);

            var link = Assert.Single(DiagramTemplateLibrary.Default.Templates, x => x.Name == "Port template");
            mainForm.ApplicationProcessor.Execute(ElleRen.Actions.DialogCommandCatalog.OpenDiagramTemplate, new CommandArgument(link.Uid));
            Assert.Contains(mainForm.GetMdiChildren().OfType<ElleRen.Forms.IDiagramControlForm>(), x => x.DiagramControl.Diagram.Template?.Uid == link.Uid);
        }

        static object Field(object owner, Type type, string name) => type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>The toolbar button of the form named by its field, pressed.</summary>
        static void Press(object form, string button)
        {
            var item = (GarreTix.Controls.BetterToolbars.Model.Item)Field(form, form.GetType(), button);
            typeof(GarreTix.Controls.BetterToolbars.Model.Item).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(item, new object[] { new GarreTix.Controls.BetterToolbars.Model.ItemEventArgs(null, item) });
        }

        /// <summary>
        /// A file dialog that opens while the action runs, opened on a new empty folder, given the file.
        /// </summary>
        static void InFileDialog(string file, Action action)
        {
            // the dialog opens on the folder it last showed (Mono keeps it in its settings), else on the current one
            string before = Environment.CurrentDirectory, folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            Environment.CurrentDirectory = folder;
            typeof(FileDialog).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Single(x => x.Name == "SetValue" && x.GetParameters().Length == 3).Invoke(null, new object[] { "FileDialog", "LastFolder", folder });
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    if (form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) is FileDialog dialog)
                    {
                        ((ComboBox)Field(dialog, typeof(FileDialog), "fileNameComboBox")).Text = file;
                        ((Button)Field(dialog, typeof(FileDialog), "openSaveButton")).PerformClick();
                    }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); Environment.CurrentDirectory = before; }
        }

        /// <summary>
        /// A definition made and saved in the custom diagram creator gives its custom diagrams a
        /// toolbox tool for its box; a Gantry Crane drawn with it by the mouse is kept by the project
        /// file, and the definition is exported (a copy: it keeps naming its own file) and imported again from the manager.
        /// </summary>
        [Fact]
        public void ADefinitionMadeInTheCreatorDrawsItsBoxesAndIsExportedAndImported()
        {
            using var mainForm = EditingTests.ShownClassDiagram(ApplicationFeature.CustomDiagrams, ApplicationFeature.ExpectedDevelopment);
            mainForm.ApplicationProcessor.Execute(ElleRen.Actions.DialogCommandCatalog.CustomDiagramManager);
            var manager = mainForm.GetMdiChildren().OfType<CustomDiagramManagerForm>().Single();
            Press(manager, "addButton");
            var creator = mainForm.GetMdiChildren().OfType<CustomDiagramCreatorForm>().Single();
            ((Control)Field(creator, typeof(CustomDiagramCreatorForm), "nameTextBox")).Text = "Harbour Cranes " + Guid.NewGuid();
            var crane = new ElementDefinition(creator.CustomDiagram, "crane", false) { Name = "Gantry Crane", BasicType = BasicElementType.Box };
            typeof(CustomDiagramCreatorForm).GetMethod("AddElement", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(creator, new object[] { crane, null, true });
            Press(creator, "saveButton");
            var definition = Assert.Single(CustomDiagramManager.Instance.CustomDiagrams, x => x.Name == creator.CustomDiagram.Name);

            mainForm.ApplicationProcessor.Execute(UIActionCatalog.CustomDiagrams.Command, new CommandArgument(definition.Id));
            var toolbox = (GarreTix.Controls.ExpanderToolbar.ExpanderToolbar)Field(mainForm, typeof(MainForm), "mainToolbox");
            var button = Assert.Single(toolbox.Groups.Where(x => x.Visible).SelectMany(x => x.Buttons), x => x.Caption == "Gantry Crane");
            typeof(MainForm).GetMethod("SetToolOfButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mainForm, new object[] { button, false });
            EditingTests.Mouse(mainForm, "Down", new PointF(100, 100));
            EditingTests.Mouse(mainForm, "Move", new PointF(260, 200));
            EditingTests.Mouse(mainForm, "Up", new PointF(260, 200));
            Assert.Single(mainForm.ApplicationProcessor.ContextDiagram.AllElements.OfType<ConcreteCustomBox>());
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".simp");
            new SimXmlWriter(mainForm.Project, ImageSaveType.EmbedImage).Save(file);
            var reopened = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, file)).Load().GetAllDiagrams().OfType<CustomDiagram>().Single();
            Assert.Equal("Gantry Crane", Assert.Single(reopened.AllElements.OfType<ConcreteCustomBox>()).ModelElement.Definition.Name);

            string exported = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Exported Cranes.simcd");
            Directory.CreateDirectory(Path.GetDirectoryName(exported));
            Press(manager, "refreshButton");
            var list = (GarreTix.Controls.EnhancedList.EnhancedListBox)Field(manager, typeof(CustomDiagramManagerForm), "diagramListBox");
            list.SelectedListItem = list.Items.First(x => ((CustomDiagramListBoxItem)x).Diagram.Id == definition.Id);
            // the manager's export item, which its toolbar set last into that field
            string own = definition.FileName;
            InFileDialog(exported, () => Press(manager, "deleteButton"));
            Assert.True(File.Exists(exported));
            Assert.Equal(own, ((CustomDiagramListBoxItem)list.SelectedListItem).Diagram.FileName);
            InFileDialog(exported, () => mainForm.ApplicationProcessor.Execute(ElleRen.Actions.DialogCommandCatalog.ImportCustomDiagram));
            Assert.Contains(CustomDiagramManager.Instance.CustomDiagrams, x => x.Id == definition.Id && Path.GetFileName(x.FileName) == "Exported Cranes.simcd");
        }

        /// <summary>
        /// OK of the creator's element kind dialog with a blank name keeps the dialog open with what was typed (under Mono
        /// too, where a button's result closed the dialog before its check ran); with a name it gives the new kind.
        /// </summary>
        [Fact]
        public void ElementKindDialogStaysOpenOnABlankNameAndKeepsWhatWasTyped()
        {
            using var form = new ElementDefinitionForm(new Project("Harbour"), new CustomDiagramDefinition());
            var controls = DialogTests.All(form).ToList();
            Control Named(string name) => controls.Single(x => x.Name == name);
            int ticks = 0;
            bool stayedOpen = false;
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                if (++ticks == 1)
                    Named("descriptionTextBox").Text = "Lifts the containers";
                else
                {
                    timer.Stop();
                    stayedOpen = form.Visible && Named("descriptionTextBox").Text == "Lifts the containers";
                    Named("nameTextBox").Text = "Gantry Crane";
                }
                ((Button)form.AcceptButton).PerformClick();
            };
            timer.Start();
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.True(stayedOpen);
            Assert.Equal("Gantry Crane", form.ElementDefinition.Name);
            Assert.Equal("Lifts the containers", form.ElementDefinition.Description);
        }

        /// <summary>The element that the tool, taken from the toolbox, draws by mouse from one point to the other.</summary>
        static T Drawn<T>(MainForm mainForm, ToolDefinition tool, PointF from, PointF to) where T : IConcreteDiagramElement
        {
            mainForm.ApplicationProcessor.Execute(CommandCatalog.SetTool, new CommandArgument(tool), new CommandArgument(false));
            EditingTests.Mouse(mainForm, "Down", from);
            EditingTests.Mouse(mainForm, "Move", to);
            EditingTests.Mouse(mainForm, "Up", to);
            return mainForm.ApplicationProcessor.ContextDiagram.AllElements.OfType<T>().Last();
        }

        /// <summary>The text typed into the element's field edited in place, confirmed by Enter.</summary>
        static void Typed(MainForm mainForm, IConcreteDiagramElement element, string text)
        {
            var control = EditingTests.Diagram(mainForm);
            if (control.EditedField == null)
                control.SelectAndEditName(element);
            var editor = (TextBox)Field(control, typeof(SimDiagramControl), "valueTextBox");
            editor.Text = text;
            DiagramCanvasTests.Key(editor, Keys.Enter, '\r');
        }

        /// <summary>
        /// A function drawn on a calculation diagram computes its formula from the values that
        /// come in through connectors named as its variables and gives the result to the value it
        /// leads to; Recalculate and RecalculateAll follow a changed value, and a broken formula
        /// gives the error the engine reports.
        /// </summary>
        [Fact]
        public void AFunctionComputesItsFormulaFromTheNamedValuesComingIn()
        {
            using var mainForm = DiagramCanvasTests.ShownWithNewDiagram(UIActionCatalog.CalculationDiagram);
            var length = Drawn<ConcreteCdValue>(mainForm, CalculationToolCatalog.ValueTool, new PointF(20, 20), new PointF(120, 70));
            Typed(mainForm, length, "180");
            var rate = Drawn<ConcreteCdValue>(mainForm, CalculationToolCatalog.ValueTool, new PointF(20, 220), new PointF(120, 270));
            Typed(mainForm, rate, "2.5");
            var function = Drawn<ConcreteCdFunction>(mainForm, CalculationToolCatalog.FunctionTool, new PointF(300, 120), new PointF(450, 180));
            Typed(mainForm, function, "len * rate + 40");
            var result = Drawn<ConcreteCdValue>(mainForm, CalculationToolCatalog.ValueTool, new PointF(600, 120), new PointF(700, 170));
            Typed(mainForm, Drawn<ConcreteCdConnector>(mainForm, CalculationToolCatalog.ConnectorTool, new PointF(70, 45), new PointF(375, 150)), "len");
            Typed(mainForm, Drawn<ConcreteCdConnector>(mainForm, CalculationToolCatalog.ConnectorTool, new PointF(70, 245), new PointF(375, 150)), "rate");
            Drawn<ConcreteCdConnector>(mainForm, CalculationToolCatalog.ConnectorTool, new PointF(375, 150), new PointF(650, 145));

            void Shows(string expected, UIActionDefinition action)
            {
                result.ModelElement.Value = null;
                mainForm.ApplicationProcessor.Execute(action.Command);
                var clock = System.Diagnostics.Stopwatch.StartNew();
                while (result.ModelElement.Value == null && clock.ElapsedMilliseconds < 5000)
                    Application.DoEvents();
                Assert.Equal(expected, result.ModelElement.Value);
            }
            Shows("490", UIActionCatalog.RecalculateAll);
            length.ModelElement.Value = "200";
            RibbonCommandTest.Select(mainForm, function);
            Shows("540", UIActionCatalog.Recalculate);
            function.ModelElement.Definition = "len * ";
            Shows("#VALUE!", UIActionCatalog.RecalculateAll);
        }
    }
}
