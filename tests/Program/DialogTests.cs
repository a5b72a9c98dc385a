/*
 * Drives the program's dialogs end to end in xunit tests. Most tests build a MainForm with a
 * project, start a WinForms timer and then run a UI action. The action does not return until its
 * dialog closes, but the timer keeps ticking inside the dialog's message loop. On each tick the
 * handler looks for the dialog in Application.OpenForms, works its controls from the flat list All
 * gives, and closes it. Exceptions caught in a handler are stored and rethrown once the action
 * returns, and the test then checks the model, the files written or the settings. WithDialog
 * packages this for single dialogs; tests with nested dialogs or MDI windows keep their own
 * timers.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Settings;
using ElleRen.Dialogs.Properties;
using ElleRen.Dialogs.Properties.Fields;
using ElleRen.RibbonDefinition;
using GarreTix.Controls.CustomTabControl;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.FieldList;
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.VerticalMenu;
using Xunit;

namespace Tests.Program
{
    public class DialogTests
    {
        /// <summary>
        /// Yields every descendant of control depth-first, each child before its own children,
        /// without control itself: for a form holding a panel that holds a text box, the order is
        /// panel, then text box. Tests search this list by type and Name, so a Single lookup fails
        /// if two nested controls share a name.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => All(child).Prepend(child));

        /// <summary>
        /// Runs the action; once its dialog of type T shows, fill works it with the dialog's controls, and a
        /// failure there cancels the dialog and is thrown here.
        /// </summary>
        static void WithDialog<T>(MainForm mainForm, UIActionDefinition action, System.Action<T, System.Collections.Generic.List<Control>> fill) where T : Form
        {
            // Set inside the Tick handler, which runs on the UI thread within the dialog's loop,
            // and read only after Execute returns.
            System.Exception failure = null;
            // Polls every 200 ms, because the dialog appears only after Execute below has started
            // and there is no other point at which the test regains control.
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Ticks that come before the dialog shows find nothing and return, leaving the
                // timer running.
                var form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null) return;
                // Stopped before fill runs, so that a tick arriving while fill is still working
                // cannot call fill a second time on the same form.
                timer.Stop();
                try
                {
                    // The control list is taken once, before fill acts, so controls that fill
                    // causes to be created later are not in it.
                    fill(form, All(form).ToList());
                }
                catch (System.Exception ex)
                {
                    // Setting DialogResult on a modal form closes it, so Execute returns and the
                    // exception surfaces below instead of the dialog waiting for input.
                    failure = ex;
                    form.DialogResult = DialogResult.Cancel;
                }
            };
            // Must start before Execute, since Execute does not return until the dialog has
            // closed. If no dialog of type T opens, fill never runs and nothing is thrown.
            timer.Start();
            mainForm.ApplicationProcessor.Execute(action.Command);
            // The caught exception, assertion failures included, becomes the inner exception, so
            // its message and stack stay visible.
            if (failure != null) throw new System.Exception("the dialog failed", failure);
        }

        /// <summary>
        /// The properties action opens the selected class's dialog with its name on the general tab and
        /// its attributes grid; OK, which applies edits, stays hidden, as no edition grants
        /// EditPropertiesDialog, so the dialog only shows the class.
        /// </summary>
        [Fact]
        public void PropertiesDialogShowsTheSelectedClassAndHidesOkWithoutItsFeature()
        {
            MainWindowTests.StartBehindTheChecks();
            using var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            var processor = mainForm.ApplicationProcessor;
            processor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            var project = mainForm.Project;
            // The class is built on the model directly and reaches the diagram only through the
            // CreateCommand executed by the project.
            var order = new UmlClass(project, "Order");
            order.AddAttribute(new AttributeField("number"));
            var shape = new ConcreteUmlClass(order) { Bounds = new RectangleF(10, 10, 120, 80) };
            project.Execute(new CreateCommand(shape, processor.ContextDiagram, ElementProjectVisibility.Project));
            // ElementProperties acts on this selection, so without it the dialog would not show
            // this class.
            processor.ContextDiagramEditor.Selection.SelectElement(shape);

            // the user looks at the class and closes the dialog
            WithDialog<ItemPropertiesForm>(mainForm, UIActionCatalog.ElementProperties, (form, controls) =>
            {
                // Single fails both when no text box has this name and when more than one does.
                Assert.Equal("Order", controls.OfType<ThemedTextBox>().Single(c => c.Name == "nameTextBox").Text);
                Assert.Contains(controls.OfType<FastGrid>(), c => c.Name == "attributesGrid");
                Assert.False(((Button)form.AcceptButton).Visible);
                // Cancel closes the dialog without applying anything, so the checks below expect
                // the model unchanged.
                form.DialogResult = DialogResult.Cancel;
            });

            Assert.Equal("Order", order.Name);
            // Assert.Single also proves that no attribute was added or removed.
            Assert.Equal("number", Assert.Single(order.Attributes).Name);
        }

        /// <summary>
        /// Behind a Custom licence that carries EditPropertiesDialog, the properties action opens the selected class's
        /// dialog with OK shown; the user renames the class, renames its attribute in the attribute's editor and presses
        /// OK: the class changes in the diagram and in the saved project, and one undo gives the former values back.
        /// </summary>
        [Fact]
        public void PropertiesDialogAppliesTheNameAndAttributeChangedUnderALicenceWithItsFeature()
        {
            MainWindowTests.StartBehindTheChecks();
            // the state that such a licence leaves
            var edition = ApplicationInfo.Edition;
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.EditPropertiesDialog });
            try
            {
                using var mainForm = new MainForm();
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
                var processor = mainForm.ApplicationProcessor;
                processor.Execute(UIActionCatalog.UmlClassDiagram.Command);
                // AddClass goes through the ribbon and returns the shape, whose ModelElement is
                // the class being edited.
                var shape = RibbonCommandTest.AddClass(mainForm, "Order", new RectangleF(10, 10, 120, 80));
                var order = (UmlClass)shape.ModelElement;
                order.AddAttribute(new AttributeField("number"));
                RibbonCommandTest.Select(mainForm, shape);

                // failure keeps the first exception from any stage; ??= below stops a later one
                // from replacing it.
                System.Exception failure = null;
                // The three flags carry the progress across ticks: editOpened once the properties
                // form was filled and the edit click queued, attributeEdited once the nested
                // editor was confirmed, editClosed once that queued click has returned, which
                // happens only after the editor closed.
                bool editOpened = false, attributeEdited = false, editClosed = false;
                using var timer = new System.Windows.Forms.Timer { Interval = 200 };
                // Each tick handles whichever stage is current; the nested editor is checked
                // first, because while it is open the properties form is open and visible too.
                timer.Tick += (s, e) =>
                {
                    try
                    {
                        // the attribute's editor, opened from the attributes page
                        var editor = Application.OpenForms.OfType<AttributeEditorForm>().FirstOrDefault();
                        // The editor is filled and confirmed in one tick; return keeps that tick
                        // from also acting on the properties form behind it.
                        if (editor != null)
                        {
                            All(editor).OfType<ThemedTextBox>().Single(c => c.Name == "nameTextBox").Text = "total";
                            ((Button)editor.AcceptButton).PerformClick();
                            attributeEdited = true;
                            return;
                        }
                        var form = Application.OpenForms.OfType<ItemPropertiesForm>().FirstOrDefault();
                        // Skips ticks in which the form is already listed but not yet visible.
                        if (form == null || !form.Visible) return;
                        // Runs on the first visible tick only; later ticks come to the else
                        // branch.
                        if (!editOpened)
                        {
                            var controls = All(form).ToList();
                            Assert.True(((Button)form.AcceptButton).Visible);
                            controls.OfType<ThemedTextBox>().Single(c => c.Name == "nameTextBox").Text = "Invoice";
                            // on the attributes page the editor opens modal: after this tick, so that the timer goes on ticking in it
                            var tabs = controls.OfType<BetterTabControl>().Single(c => c.Name == "propertiesTabControl");
                            // Makes active the tab page that holds the AttributesControl, so that
                            // the edit button acts on the attributes page.
                            tabs.ActiveTab = tabs.TabPages.Single(p => p.Controls.OfType<AttributesControl>().Any());
                            var edit = controls.OfType<Button>().Single(c => c.Name == "editAttributeButton");
                            // Set before the click is queued, so that the ticks running inside the
                            // editor's loop do not queue a second one.
                            editOpened = true;
                            form.BeginInvoke(new System.Action(() =>
                            {
                                try { edit.PerformClick(); }
                                catch (System.Exception ex) { failure ??= ex; }
                                editClosed = true;
                            }));
                        }
                        else if (editClosed)
                        {
                            // Stopped before OK is pressed, so that no tick runs after the
                            // properties form closes. The asserts below throw into the outer
                            // catch.
                            timer.Stop();
                            Assert.Null(failure);
                            Assert.True(attributeEdited);
                            ((Button)form.AcceptButton).PerformClick();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        timer.Stop();
                        failure ??= ex;
                        // Closes the most recently opened modal form, so that the loop waiting on
                        // it ends and the failure can reach the assertion after Execute.
                        Application.OpenForms.OfType<Form>().LastOrDefault(f => f.Modal)?.Close();
                    }
                };
                timer.Start();
                // Blocks until the properties form closes, with the nested editor opened and
                // closed within that time.
                processor.Execute(UIActionCatalog.ElementProperties.Command);
                Assert.Null(failure);

                Assert.Equal("Invoice", order.Name);
                Assert.Equal("total", Assert.Single(order.Attributes).Name);
                // SavedAndOpened writes the project and reads it back, so the rename has to
                // survive saving as well.
                var reopened = Assert.Single(RibbonCommandTest.SavedAndOpened(mainForm.Project).AllElements.OfType<ConcreteUmlClass>());
                Assert.Equal("Invoice", reopened.ModelElement.Name);
                Assert.Equal("total", Assert.Single(((UmlClass)reopened.ModelElement).Attributes).Name);

                // A single Undo restores both the class name and the attribute name, so the OK
                // press recorded them as one undoable step.
                processor.Execute(UIActionCatalog.Undo.Command);
                Assert.Equal("Order", order.Name);
                Assert.Equal("number", Assert.Single(order.Attributes).Name);
            }
            finally
            {
                ApplicationInfo.Edition = edition;
                ApplicationInfo.SetCustomFeatures(new ApplicationFeature[0]);
            }
        }

        /// <summary>
        /// The task editor's Add button under Predecessors opens the task picker; the task chosen there
        /// and confirmed with OK is the edited task's predecessor once saved (Mono's tree had lost its
        /// selection when the dialog closed, so nothing was added).
        /// </summary>
        [Fact]
        public void TaskEditorMakesTheTaskChosenInItsPickerAPredecessor()
        {
            MainWindowTests.StartBehindTheChecks();
            using var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            var data = mainForm.Project.ManagementData;
            // Two tasks in the project's management data; build is the task being edited, design
            // the one to be picked.
            var design = new ElleRen.Core.Projecting.Management.Task(data) { Name = "Design" };
            var build = new ElleRen.Core.Projecting.Management.Task(data) { Name = "Build" };
            data.Tasks.Add(design);
            data.Tasks.Add(build);
            // Shown non-modally as an MDI child, so Show returns and the test goes on to call the
            // editor's handlers.
            using var editor = new ElleRen.ProjectManagement.TaskEditorForm(mainForm, build) { MdiParent = mainForm };
            editor.Show();

            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // AddButton_Click opens the picker, and this tick finds it while that handler is
                // waiting on it.
                var picker = Application.OpenForms.OfType<ElleRen.ProjectManagement.TaskPickerForm>().FirstOrDefault();
                if (picker == null) return;
                timer.Stop();
                var tree = All(picker).OfType<TreeView>().Single();
                // Searches only the tree's top-level nodes and matches them by their text.
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(x => x.Text == "Design");
                ((Button)picker.AcceptButton).PerformClick();
            };
            timer.Start();
            // Both handlers are private, so they are called through reflection with a null sender
            // and EventArgs.Empty. The order matters: Add blocks until the picker is accepted, and
            // Save then writes the editor's list to the task.
            foreach (var step in new[] { "AddButton_Click", "SaveButton_Click" })
                typeof(ElleRen.ProjectManagement.TaskEditorForm).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { null, System.EventArgs.Empty });

            // The list must hold design and nothing else.
            Assert.Equal(new[] { design }, build.Predecessors);
        }

        /// <summary>
        /// The add custom stereotype action's dialog takes a name typed into its name box, which enables OK;
        /// OK gives the selected class the stereotype.
        /// </summary>
        [Fact]
        public void CustomStereotypeTypedInItsDialogIsGivenToTheSelectedClass()
        {
            // NewClassDiagram returns a window that already has an open class diagram.
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var order = RibbonCommandTest.AddClass(mainForm, "Order", new RectangleF(10, 10, 120, 80));
            RibbonCommandTest.Select(mainForm, order);

            WithDialog<StereotypeForm>(mainForm, UIActionCatalog.AddCustomStereotype, (form, controls) =>
            {
                var ok = (Button)form.AcceptButton;
                // OK stays disabled while the name box is empty.
                Assert.False(ok.Enabled);
                // the keys go where the dialog's focus is, in its name box
                Control focused = form;
                // Follows the ActiveControl chain down through nested containers and stops at the
                // first control that is not a ContainerControl or has no active control of its
                // own.
                while (focused is ContainerControl container && container.ActiveControl != null)
                    focused = container.ActiveControl;
                // Type sends the keystrokes to the focused control, the same way a user's typing
                // would reach it.
                DiagramCommandTests.Type(focused, "audited");
                Assert.True(ok.Enabled);
                ok.PerformClick();
            });

            // Single also checks that the action added exactly one stereotype.
            Assert.Equal("audited", Assert.Single(order.ModelElement.Stereotypes).ToString());
        }

        /// <summary>
        /// The options action opens the options dialog; the user types a first name on the user
        /// profile page and confirms with OK, which writes it to the settings store.
        /// </summary>
        [Fact]
        public void OptionsDialogSavesTheFirstNameTypedOnTheUserProfilePage()
        {
            MainWindowTests.StartBehindTheChecks();
            using var mainForm = new MainForm();
            // TickCount makes the name differ from one run to the next, so that a value saved by
            // an earlier run cannot satisfy the assertion.
            string firstName = "Ada" + System.Environment.TickCount;

            WithDialog<NewOptionsForm>(mainForm, UIActionCatalog.Options, (form, controls) =>
            {
                var menu = controls.OfType<VerticalMenuControl>().Single();
                // Selecting the menu item is what brings the user profile page into view.
                menu.SelectedItem = menu.MenuItems.Single(x => x.Name == "UserProfileTab");
                // a click on the field's value box opens its text box there
                var list = controls.OfType<FieldListControl>().Single();
                // The editor bounds are taken as scrolled content coordinates; adding
                // AutoScrollPosition, which is zero or negative, turns them into client
                // coordinates, and +5 lands inside the box. For bounds at Y 300 scrolled by 200,
                // AutoScrollPosition.Y is -200 and the click lands at Y 105.
                var bounds = list.RootGroup.GetAllFields().Single(x => x.Name == "FirstName").ValueEditorBounds;
                var click = new MouseEventArgs(MouseButtons.Left, 1, (int)bounds.X + 5 + list.AutoScrollPosition.X, (int)bounds.Y + 5 + list.AutoScrollPosition.Y, 0);
                // OnMouseClick is protected, so it is invoked through reflection with the built
                // event arguments rather than from real mouse input.
                typeof(FieldListControl).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { click });
                // The text box opened by the click is a new child of the list and is not in
                // controls, which was gathered before the click, hence list.Controls.
                list.Controls.OfType<ThemedTextBox>().Single().Text = firstName;
                ((Button)typeof(NewOptionsForm).GetField("okButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
            });

            // Reload reads the store again, so the assertion checks what was saved and not only
            // the value held in memory.
            ElleRen.Properties.Settings.Default.Reload();
            Assert.Equal(firstName, ElleRen.Properties.Settings.Default.UserFirstName);
        }

        /// <summary>
        /// With a class diagram open, the user gives Undo the keys Ctrl+Z on the ribbon page of the options and confirms
        /// with OK: the keys are saved, the dialog closes and the window's ribbon is built again whole, its tab headers
        /// laid out and Ctrl+Z on its Undo.
        /// </summary>
        [Fact]
        public void OptionsDialogClosesAfterAShortcutKeyAndBuildsTheRibbonAgain()
        {
            MainWindowTests.StartBehindTheChecks();
            // the ribbon page shows under a licence that lets the user edit the program's interface
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.EditingProductUserInterface });
            using var mainForm = new MainForm();
            mainForm.Show();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);

            WithDialog<NewOptionsForm>(mainForm, UIActionCatalog.Options, (form, controls) =>
            {
                var menu = controls.OfType<VerticalMenuControl>().Single();
                // RibbonTab is visible only under the EditingProductUserInterface feature set
                // above.
                menu.SelectedItem = menu.MenuItems.Single(x => x.Name == "RibbonTab");
                var editor = All(controls.OfType<ElleRen.Dialogs.Settings.UserActions.RibbonEditorControl>().Single()).ToList();
                var tree = editor.OfType<GarreTix.Controls.FastTree.FastTree>().Single(c => c.Name == "currentActionsTree");
                // Declared as null first so that the lambda can call itself. Like All, it flattens
                // the tree with each node listed before its children.
                System.Func<System.Collections.Generic.IEnumerable<GarreTix.Controls.FastTree.FastTreeNode>, System.Collections.Generic.IEnumerable<GarreTix.Controls.FastTree.FastTreeNode>> nodes = null;
                nodes = list => list.SelectMany(node => nodes(node.Nodes).Prepend(node));
                // Nodes whose Tag is not a UserActionItem give null through as and never match
                // Undo.
                tree.SelectedNode = nodes(tree.Nodes).First(x => (x.Tag as ElleRen.Dialogs.Settings.UserActions.UserActionItem)?.Action == UIActionCatalog.Undo);
                // The keys go to the action selected in the tree, which is Undo.
                editor.OfType<GarreTix.Controls.ShortcutKeys.ShortcutKeysBox>().Single().ShortcutKeys = Keys.Control | Keys.Z;
                ((Button)typeof(NewOptionsForm).GetField("okButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
            });

            Assert.True(File.Exists(ApplicationPaths.Instance.UserShortcutKeysFileName));
            // Looked up only after the dialog has closed, so it finds the ribbon as built again
            // and checks that one.
            var ribbon = MainWindowTests.All(mainForm).OfType<GarreTix.Ribbon.RibbonControl.RibbonBar>().Single(x => x.Name == "ribbonBar");
            // Checks only visible tabs; none of their headers may have empty bounds.
            Assert.All(ribbon.Content.Tabs.Where(x => x.Visible), tab => Assert.False(tab.Header.HeaderBounds.IsEmpty));
            Assert.Equal(Keys.Control | Keys.Z, ribbon.FindItem("Undo").ShortcutKeys);
        }

        /// <summary>
        /// The project's image export opens the batch export dialog; each format it offers (but the
        /// Windows metafiles, which Mono's GDI+ cannot write), chosen there and confirmed, writes the
        /// class diagram to a file of that format in the export folder.
        /// </summary>
        [Fact]
        public void BatchExportWritesTheDiagramInEveryOfferedFormat()
        {
            var mainForm = RibbonCommandTest.NewClassDiagram();
            RibbonCommandTest.AddClass(mainForm, "Order", new RectangleF(10, 10, 120, 80));
            string folder = Path.Combine(Path.GetTempPath(), "batch-" + System.Guid.NewGuid());
            Directory.CreateDirectory(folder);
            // The export folder is new and empty, so each export leaves exactly one file in it.
            ElleRen.Properties.Settings.Default.ExportPath = folder;

            // Maps each format's combo text to the extension of the file that format wrote.
            var written = new System.Collections.Generic.Dictionary<string, string>();
            // Starts at 1 so that the loop runs once; the first dialog then sets count to the
            // combo's item count. With seven formats, index runs from 0 to 6, one dialog each.
            int count = 1;
            for (int index = 0; index < count; index++)
            {
                string format = null;
                WithDialog<ElleRen.Dialogs.Exporting.BatchExportForm>(mainForm, UIActionCatalog.ExportProjectToImage, (form, controls) =>
                {
                    var formats = controls.OfType<ThemedComboBox>().Single(c => c.Name == "formatComboBox");
                    count = formats.Items.Count;
                    if (((GarreTix.Common.Utils.ObjectComboItem)formats.Items[index]).ObjectItem is not (ElleRen.Core.Exporting.BatchExporter.FormatType.Wmf or ElleRen.Core.Exporting.BatchExporter.FormatType.Emf))
                    {
                        formats.SelectedIndex = index;
                        format = formats.Text;
                        controls.OfType<Button>().Single(c => c.Name == "okButton").PerformClick();
                    }
                    else
                        form.DialogResult = DialogResult.Cancel;
                });
                if (format == null) continue;
                // Single fails if the export wrote no file or more than one.
                var file = Assert.Single(Directory.GetFiles(folder));
                written[format] = Path.GetExtension(file);
                // Uses the format as the assertion message, so a failure names the format that
                // wrote the short file.
                Assert.True(new FileInfo(file).Length > 100, format);
                // Deleted so that the next export's file is again the only one in the folder.
                File.Delete(file);
            }
            Directory.Delete(folder);
            // The keys are the combo's texts; a format missing from the combo makes the lookup
            // throw.
            Assert.Equal(".svg", written["SVG"]);
            Assert.Equal(".pdf", written["PDF"]);
            Assert.Equal(".html", written["HTML (Full Page)"]);
            Assert.Equal(".html", written["HTML (Component)"]);
            Assert.Equal(".heif", written["HEIF"]);
        }

        /// <summary>
        /// The AI diagram generation, its OpenAI endpoint set to the chat-completions stand-in on this machine, waits
        /// for the reply with its dialog open, and the action then shows the class diagram made from the reply, its
        /// boxes at the size their compartments need.
        /// </summary>
        [Fact]
        public void AiDiagramGenerationShowsTheDiagramMadeFromTheReply()
        {
            var mainForm = RibbonCommandTest.NewClassDiagram();
            ElleRen.Core.ApplicationInfo.Edition = ElleRen.Core.ApplicationEdition.Custom;
            ElleRen.Core.ApplicationInfo.SetCustomFeatures(new[] { ElleRen.Core.ApplicationFeature.ArtificialIntelligence });
            // Binding port 0 lets the system pick a free port; it is read and the listener
            // stopped, so that the server can bind the same port.
            var port = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            port.Start();
            string endpoint = "http://127.0.0.1:" + ((System.Net.IPEndPoint)port.LocalEndpoint).Port + "/v1/";
            port.Stop();
            var server = ChatCompletions.ChatCompletionsServer.Start(endpoint);
            // Points the program's settings at the local server started above.
            ElleRen.Properties.Settings.Default.OpenAIApiEndpoint = endpoint;
            ElleRen.Properties.Settings.Default.OpenAIApiModel = "stand-in";

            bool waited = false;
            try
            {
                WithDialog<ElleRen.Dialogs.DiagramGeneration.UML.DiagramGenerationForm>(mainForm, UIActionCatalog.GenerateDiagramByAI, (form, controls) =>
                {
                    controls.OfType<ElleRen.Controls.SpecialComboBoxes.DiagramTypeComboBox>().Single().SelectedItem = ElleRen.Core.MetaModel.MetaModel.Instance.GetDiagramType("uml-class");
                    controls.OfType<GarreTix.Controls.CodeEditorControl.CodeEditor>().Single().Text = "A Gardener tends a SeedlingBed. The SeedlingBed has moisture and depth.";
                    controls.OfType<Button>().Single(c => c.Name == "okButton").PerformClick();
                    // Visible after the OK click returns means the dialog stayed open while the
                    // reply was awaited.
                    waited = form.Visible;
                });
            }
            finally
            {
                // Stopped in finally, so the server also stops when the dialog fails.
                server.Stop();
            }
            Assert.True(waited);

            var diagram = mainForm.ApplicationProcessor.ContextDiagram;
            // The diagram's name, its classes and its attributes all come from the server's reply.
            Assert.Equal("Gardener diagram", diagram.Name);
            var classes = diagram.AllElements.OfType<ConcreteUmlClass>().Select(x => (UmlClass)x.ModelElement).ToList();
            // The names are sorted because the order in which the classes are created is not
            // fixed; the attributes below are compared in order.
            Assert.Equal(new[] { "Gardener", "SeedlingBed" }, classes.Select(x => x.Name).OrderBy(x => x));
            Assert.Equal(new[] { "moisture", "depth" }, classes.Single(x => x.Name == "SeedlingBed").Attributes.Select(x => x.Name));
            // ShowsAll checks each box's size against what its compartments need.
            Assert.All(diagram.AllElements.OfType<ConcreteUmlClass>(), x => Assert.True(Tests.CoreServices.ModelExchangeTests.ShowsAll(x)));
        }

        /// <summary>
        /// The documentation action, given a template of the project that loops over its elements, their
        /// attributes and operations, writes each format's document with the class's name and members.
        /// </summary>
        [Fact]
        public void DocumentationFromAProjectTemplateHoldsTheClassesInEveryFormat()
        {
            var mainForm = RibbonCommandTest.NewClassDiagram();
            ElleRen.Core.ApplicationInfo.Edition = ElleRen.Core.ApplicationEdition.Custom;
            ElleRen.Core.ApplicationInfo.SetCustomFeatures(new[] { ElleRen.Core.ApplicationFeature.Documentation });
            var seedlingBed = (UmlClass)RibbonCommandTest.AddClass(mainForm, "SeedlingBed", new RectangleF(10, 10, 120, 80)).ModelElement;
            seedlingBed.AddAttribute(new AttributeField("moisture"));
            seedlingBed.AddOperation(new OperationField("water"));
            // marked around pieces of the text as the template editor inserts them
            var text = new GarreTix.Common.TextRendering.FormattedText("Classes: ");
            // Appends a TemplateInlineElement for the command: MarkedStart opens a loop, Marked
            // inserts a value, and MarkedEnd closes the innermost open loop.
            void Mark(string command, GarreTix.Common.TextRendering.TextPartType type) =>
                text.AppendObject(new ElleRen.Core.Generation.Documentation.TemplateInlineElement(new ElleRen.Core.Generation.Documentation.TemplateElements.TemplateElement(command)), command, type);
            // An outer loop over elements with two inner loops: each attribute is followed by a
            // space and each operation gets nothing after it. For SeedlingBed with attribute
            // moisture and operation water, this gives "SeedlingBed (moisture water)".
            Mark("ForEach:Project.Elements", GarreTix.Common.TextRendering.TextPartType.MarkedStart);
            Mark("Element.Name", GarreTix.Common.TextRendering.TextPartType.Marked);
            text.AppendText(" (", text.DefaultStyle);
            Mark("ForEach:Element.Attributes", GarreTix.Common.TextRendering.TextPartType.MarkedStart);
            Mark("Attribute.Name", GarreTix.Common.TextRendering.TextPartType.Marked);
            text.AppendText(" ", text.DefaultStyle);
            Mark("EndFor", GarreTix.Common.TextRendering.TextPartType.MarkedEnd);
            Mark("ForEach:Element.Operations", GarreTix.Common.TextRendering.TextPartType.MarkedStart);
            Mark("Operation.Name", GarreTix.Common.TextRendering.TextPartType.Marked);
            Mark("EndFor", GarreTix.Common.TextRendering.TextPartType.MarkedEnd);
            text.AppendText(")", text.DefaultStyle);
            Mark("EndFor", GarreTix.Common.TextRendering.TextPartType.MarkedEnd);
            // Added to the project's Templates as a template tied to this project, for the
            // documentation dialog below to use.
            mainForm.Project.Templates.Add(new ElleRen.Core.Generation.Documentation.SimDocument("Classes", text) { IsTemplate = true, Project = mainForm.Project });
            string folder = Path.Combine(Path.GetTempPath(), "doc-" + System.Guid.NewGuid());
            Directory.CreateDirectory(folder);

            // One dialog per format, each writing to its own file in the folder.
            foreach (string format in new[] { "DOCX", "HTML", "ODT", "PDF", "RTF", "TXT" })
            {
                string path = Path.Combine(folder, "PlantCare." + format.ToLowerInvariant());
                WithDialog<ElleRen.Dialogs.Generating.Documentation.DocumentationForm>(mainForm, UIActionCatalog.GenerateDocumentation, (form, controls) =>
                {
                    controls.OfType<ThemedComboBox>().Single(c => c.Name == "formatComboBox").Text = format;
                    controls.OfType<ThemedComboBox>().Single(c => c.Name == "outputFileNameComboBox").Text = path;
                    // Unchecked so that no program is started to open the written file.
                    controls.OfType<CheckBox>().Single(c => c.Name == "openAfterGenerationCheckBox").Checked = false;
                    controls.OfType<Button>().Single(c => c.Name == "generateButton").PerformClick();
                });
                // FileInfo.Length throws if the file is missing, so this needs the file both to
                // exist and to be non-empty.
                Assert.True(new FileInfo(path).Length > 0, format);
            }
            // Checked in the TXT output, where the looped text appears as plain text.
            Assert.Contains("SeedlingBed (moisture water)", File.ReadAllText(Path.Combine(folder, "PlantCare.txt")));
            Assert.Contains("SeedlingBed", File.ReadAllText(Path.Combine(folder, "PlantCare.html")));
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The comparison action compares two saved projects chosen in its dialog, exactly (by the items' ids):
        /// the view shows the renamed class and the changed class as different and the added class as only right.
        /// </summary>
        [Fact]
        public void ComparisonShowsTheRenamedChangedAndAddedClasses()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            // Shown so that the comparison window can open as an MDI child of this form.
            mainForm.Show();
            var order = RibbonCommandTest.AddClass(mainForm, "Order", new RectangleF(10, 10, 120, 80));
            var customer = RibbonCommandTest.AddClass(mainForm, "Customer", new RectangleF(200, 10, 120, 80));
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "comparison-" + System.Guid.NewGuid());
            System.IO.Directory.CreateDirectory(folder);
            string left = System.IO.Path.Combine(folder, "left.simp"), right = System.IO.Path.Combine(folder, "right.simp");
            // Left is saved before the changes and right after them: Customer renamed, an
            // attribute added to Order, Invoice added.
            new ElleRen.Core.ProjectXml.SimXmlWriter(mainForm.Project, ElleRen.Core.ProjectXml.ImageSaveType.EmbedImage).Save(left);
            customer.ModelElement.Name = "Client";
            ((UmlClass)order.ModelElement).AddAttribute(new AttributeField("number"));
            RibbonCommandTest.AddClass(mainForm, "Invoice", new RectangleF(400, 10, 120, 80));
            new ElleRen.Core.ProjectXml.SimXmlWriter(mainForm.Project, ElleRen.Core.ProjectXml.ImageSaveType.EmbedImage).Save(right);

            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            // The choice dialog is filled in one tick and confirmed with OK.
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<ElleRen.Dialogs.Comparison.ComparisonChoiceForm>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                var controls = All(form).ToList();
                controls.OfType<TextBox>().Single(c => c.Name == "leftProjectPathTextBox").Text = left;
                controls.OfType<TextBox>().Single(c => c.Name == "rightProjectPathTextBox").Text = right;
                // Exact comparison matches the items by id, so the renamed Customer is paired with
                // Client and not shown as removed and added.
                controls.OfType<RadioButton>().Single(c => c.Name == "exactRadioButton").Checked = true;
                controls.OfType<Button>().Single(c => c.Name == "okButton").PerformClick();
            };
            timer.Start();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.Comparison.Command);
            // The result opens as a non-modal MDI child, and Single fails if there are none or
            // several.
            var comparison = mainForm.GetMdiChildren().OfType<ElleRen.Dialogs.Comparison.ComparisonForm>().Single();
            // Pumps pending messages, so that work the comparison form has queued runs before its
            // grid is read.
            for (int i = 0; i < 20; i++) Application.DoEvents();

            // Keeps only the rows tagged with model-element items and keys them by name;
            // ToDictionary throws if two of them share a name.
            var items = All(comparison).OfType<FastGrid>().Single(c => c.Name == "comparisonGrid").Data.Rows
                .Select(x => x.Tag).OfType<ElleRen.Core.Comparison.ComparedItem>().Where(x => x.Type == ElleRen.Core.Comparison.ComparedItemType.ModelElement)
                .ToDictionary(x => x.Name);
            // Customer is keyed by its left-side name, although the right side calls it Client.
            Assert.Equal(new[] { "Customer", "Invoice", "Order" }, items.Keys.OrderBy(x => x));
            Assert.Equal(ElleRen.Core.Comparison.ComparisonResultType.Different, items["Order"].Result);
            Assert.Equal(ElleRen.Core.Comparison.ComparisonResultType.Different, items["Customer"].Result);
            // The Name detail's OtherContent holds the right-side value of the renamed class.
            Assert.Equal("Client", Assert.Single(items["Customer"].Details, x => x.Name == "Name").OtherContent);
            Assert.Equal(ElleRen.Core.Comparison.ComparisonResultType.OnlyRightAvailable, items["Invoice"].Result);
            System.IO.Directory.Delete(folder, true);
        }
    }
}
