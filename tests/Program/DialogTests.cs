using System.Drawing;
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
        internal static System.Collections.Generic.IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => All(child).Prepend(child));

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
            var order = new UmlClass(project, "Order");
            order.AddAttribute(new AttributeField("number"));
            var shape = new ConcreteUmlClass(order) { Bounds = new RectangleF(10, 10, 120, 80) };
            project.Execute(new CreateCommand(shape, processor.ContextDiagram, ElementProjectVisibility.Project));
            processor.ContextDiagramEditor.Selection.SelectElement(shape);

            // the user looks at the class and closes the dialog; a failure is thrown below
            System.Exception failure = null;
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<ItemPropertiesForm>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                try
                {
                    var controls = All(form).ToList();
                    Assert.Equal("Order", controls.OfType<ThemedTextBox>().Single(c => c.Name == "nameTextBox").Text);
                    Assert.Contains(controls.OfType<FastGrid>(), c => c.Name == "attributesGrid");
                    Assert.False(((Button)form.AcceptButton).Visible);
                }
                catch (System.Exception ex)
                {
                    failure = ex;
                }
                form.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            processor.Execute(UIActionCatalog.ElementProperties.Command);
            Assert.Null(failure);

            Assert.Equal("Order", order.Name);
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
                var shape = RibbonCommandTest.AddClass(mainForm, "Order", new RectangleF(10, 10, 120, 80));
                var order = (UmlClass)shape.ModelElement;
                order.AddAttribute(new AttributeField("number"));
                RibbonCommandTest.Select(mainForm, shape);

                System.Exception failure = null;
                bool editOpened = false, attributeEdited = false, editClosed = false;
                using var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    try
                    {
                        // the attribute's editor, opened from the attributes page
                        var editor = Application.OpenForms.OfType<AttributeEditorForm>().FirstOrDefault();
                        if (editor != null)
                        {
                            All(editor).OfType<ThemedTextBox>().Single(c => c.Name == "nameTextBox").Text = "total";
                            ((Button)editor.AcceptButton).PerformClick();
                            attributeEdited = true;
                            return;
                        }
                        var form = Application.OpenForms.OfType<ItemPropertiesForm>().FirstOrDefault();
                        if (form == null || !form.Visible) return;
                        if (!editOpened)
                        {
                            var controls = All(form).ToList();
                            Assert.True(((Button)form.AcceptButton).Visible);
                            controls.OfType<ThemedTextBox>().Single(c => c.Name == "nameTextBox").Text = "Invoice";
                            // on the attributes page the editor opens modal: after this tick, so that the timer goes on ticking in it
                            var tabs = controls.OfType<BetterTabControl>().Single(c => c.Name == "propertiesTabControl");
                            tabs.ActiveTab = tabs.TabPages.Single(p => p.Controls.OfType<AttributesControl>().Any());
                            var edit = controls.OfType<Button>().Single(c => c.Name == "editAttributeButton");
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
                        Application.OpenForms.OfType<Form>().LastOrDefault(f => f.Modal)?.Close();
                    }
                };
                timer.Start();
                processor.Execute(UIActionCatalog.ElementProperties.Command);
                Assert.Null(failure);

                Assert.Equal("Invoice", order.Name);
                Assert.Equal("total", Assert.Single(order.Attributes).Name);
                var reopened = Assert.Single(RibbonCommandTest.SavedAndOpened(mainForm.Project).AllElements.OfType<ConcreteUmlClass>());
                Assert.Equal("Invoice", reopened.ModelElement.Name);
                Assert.Equal("total", Assert.Single(((UmlClass)reopened.ModelElement).Attributes).Name);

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
        /// The options action opens the options dialog; the user types a first name on the user
        /// profile page and confirms with OK, which writes it to the settings store.
        /// </summary>
        [Fact]
        public void OptionsDialogSavesTheFirstNameTypedOnTheUserProfilePage()
        {
            MainWindowTests.StartBehindTheChecks();
            using var mainForm = new MainForm();
            string firstName = "Ada" + System.Environment.TickCount;

            System.Exception failure = null;
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<NewOptionsForm>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                try
                {
                    var controls = All(form).ToList();
                    var menu = controls.OfType<VerticalMenuControl>().Single();
                    menu.SelectedItem = menu.MenuItems.Single(x => x.Name == "UserProfileTab");
                    // a click on the field's value box opens its text box there
                    var list = controls.OfType<FieldListControl>().Single();
                    var bounds = list.RootGroup.GetAllFields().Single(x => x.Name == "FirstName").ValueEditorBounds;
                    var click = new MouseEventArgs(MouseButtons.Left, 1, (int)bounds.X + 5 + list.AutoScrollPosition.X, (int)bounds.Y + 5 + list.AutoScrollPosition.Y, 0);
                    typeof(FieldListControl).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { click });
                    list.Controls.OfType<ThemedTextBox>().Single().Text = firstName;
                    ((Button)typeof(NewOptionsForm).GetField("okButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
                }
                catch (System.Exception ex)
                {
                    failure = ex;
                    form.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.Options.Command);
            Assert.Null(failure);

            ElleRen.Properties.Settings.Default.Reload();
            Assert.Equal(firstName, ElleRen.Properties.Settings.Default.UserFirstName);
        }
    }
}
