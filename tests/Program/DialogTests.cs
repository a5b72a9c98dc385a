using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Settings;
using ElleRen.Dialogs.Properties;
using ElleRen.RibbonDefinition;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.FieldList;
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.VerticalMenu;
using Xunit;

namespace Tests.Program
{
    public class DialogTests
    {
        static System.Collections.Generic.IEnumerable<Control> All(Control control) =>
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

        /// <summary>
        /// The comparison action compares two saved projects chosen in its dialog, exactly (by the items' ids):
        /// the view shows the renamed class and the changed class as different and the added class as only right.
        /// </summary>
        [Fact]
        public void ComparisonShowsTheRenamedChangedAndAddedClasses()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            mainForm.Show();
            var order = RibbonCommandTest.AddClass(mainForm, "Order", new RectangleF(10, 10, 120, 80));
            var customer = RibbonCommandTest.AddClass(mainForm, "Customer", new RectangleF(200, 10, 120, 80));
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "comparison-" + System.Guid.NewGuid());
            System.IO.Directory.CreateDirectory(folder);
            string left = System.IO.Path.Combine(folder, "left.simp"), right = System.IO.Path.Combine(folder, "right.simp");
            new ElleRen.Core.ProjectXml.SimXmlWriter(mainForm.Project, ElleRen.Core.ProjectXml.ImageSaveType.EmbedImage).Save(left);
            customer.ModelElement.Name = "Client";
            ((UmlClass)order.ModelElement).AddAttribute(new AttributeField("number"));
            RibbonCommandTest.AddClass(mainForm, "Invoice", new RectangleF(400, 10, 120, 80));
            new ElleRen.Core.ProjectXml.SimXmlWriter(mainForm.Project, ElleRen.Core.ProjectXml.ImageSaveType.EmbedImage).Save(right);

            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<ElleRen.Dialogs.Comparison.ComparisonChoiceForm>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                var controls = All(form).ToList();
                controls.OfType<TextBox>().Single(c => c.Name == "leftProjectPathTextBox").Text = left;
                controls.OfType<TextBox>().Single(c => c.Name == "rightProjectPathTextBox").Text = right;
                controls.OfType<RadioButton>().Single(c => c.Name == "exactRadioButton").Checked = true;
                controls.OfType<Button>().Single(c => c.Name == "okButton").PerformClick();
            };
            timer.Start();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.Comparison.Command);
            var comparison = mainForm.GetMdiChildren().OfType<ElleRen.Dialogs.Comparison.ComparisonForm>().Single();
            for (int i = 0; i < 20; i++) Application.DoEvents();

            var items = All(comparison).OfType<FastGrid>().Single(c => c.Name == "comparisonGrid").Data.Rows
                .Select(x => x.Tag).OfType<ElleRen.Core.Comparison.ComparedItem>().Where(x => x.Type == ElleRen.Core.Comparison.ComparedItemType.ModelElement)
                .ToDictionary(x => x.Name);
            Assert.Equal(new[] { "Customer", "Invoice", "Order" }, items.Keys.OrderBy(x => x));
            Assert.Equal(ElleRen.Core.Comparison.ComparisonResultType.Different, items["Order"].Result);
            Assert.Equal(ElleRen.Core.Comparison.ComparisonResultType.Different, items["Customer"].Result);
            Assert.Equal("Client", Assert.Single(items["Customer"].Details, x => x.Name == "Name").OtherContent);
            Assert.Equal(ElleRen.Core.Comparison.ComparisonResultType.OnlyRightAvailable, items["Invoice"].Result);
            System.IO.Directory.Delete(folder, true);
        }
    }
}
