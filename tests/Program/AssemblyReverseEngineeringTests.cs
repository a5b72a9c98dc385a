/*
 * Compiles a small assembly at run time, imports it through the main window's reverse-engineering
 * command and checks the model that results. The import form and the file dialog it opens are
 * modal, so a Windows Forms timer ticking during Execute acts for the user, first adding the
 * compiled file and then accepting the import. The test then checks the class's fields, operation
 * and parameters, the project tree and the undo stack entry. It also checks that one Undo removes
 * the class, then deletes its temporary files.
 */
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Dialogs.Importing.Common;
using ElleRen.Dialogs.Importing.ObjectModelImport;
using ElleRen.RibbonDefinition;
using Microsoft.CSharp;
using Xunit;

namespace Tests.Program
{
    public class AssemblyReverseEngineeringTests
    {
        /// <summary>
        /// Reads a private instance field declared on the given type, so fields of a base class
        /// such as FileDialog can be reached; it yields null when no such field exists.
        /// </summary>
        static object Field(object owner, System.Type type, string name) =>
            type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(owner);

        [Fact]
        public void TheImportAddsTheAssemblysClassesWithFieldsAndMethodsToTheProject()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            string dll = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".dll");
            // The source gives Cart one private instance field, one public static field and one
            // public method with two parameters, and HasErrors being false means the assembly was
            // written to dll.
            Assert.False(new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { OutputAssembly = dll },
                "namespace Shop { public class Cart { int count; public static int made; public int Add(string item, int amount) { return count += amount; } } }").Errors.HasErrors);
            // the file dialog opens on an empty folder: Mono's deadlocks when it closes while making thumbnails of images
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            using var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);

            // the user adds the assembly on the dialog's first page, then accepts it
            bool asked = false;
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is ImportForm import && import.Visible)
                    {
                        var choice = (FileChoiceControl)Field(import, typeof(FileImportForm), "fileChoiceControl");
                        // Once a file is chosen, the import is accepted. Otherwise asked makes the
                        // add button be pressed only once while the timer keeps ticking, and
                        // BeginInvoke posts that click so the modal open dialog starts after this
                        // tick returns.
                        if (choice.GetSelectedFileNames().Length > 0)
                            ((Button)import.AcceptButton).PerformClick();
                        else if (!asked)
                        {
                            asked = true;
                            ((OpenFileDialog)Field(choice, typeof(FileChoiceControl), "openFileDialog")).InitialDirectory = folder;
                            import.BeginInvoke(new System.Action(((Button)Field(choice, typeof(FileChoiceControl), "addFilesButton")).PerformClick));
                        }
                    }
                    else if (Field(form, form.GetType(), "owner") is OpenFileDialog dialog)
                    {
                        ((ComboBox)Field(dialog, typeof(FileDialog), "fileNameComboBox")).Text = dll;
                        ((Button)Field(dialog, typeof(FileDialog), "openSaveButton")).PerformClick();
                    }
                }
            };
            timer.Start();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NetFrameworkReverseEngineering.Command);
            timer.Stop();

            var cart = Assert.Single(mainForm.Project.GetAllModelElementsInProject().OfType<UmlClass>(), x => x.Name == "Cart");
            // the fields keep their visibility and static flag
            Assert.Equal(new[] { "count private False", "made public True" }, cart.Attributes.Select(x => x.Name + " " + x.Visibility.Name + " " + x.IsStatic));
            // the import's progress window closed when it was over
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), x => x is GarreTix.Controls.ProgressForm.ProgressForm);
            var add = Assert.Single(cart.Operations, x => x.Name == "Add");
            Assert.Equal(new[] { "item", "amount" }, add.Parameters.Select(x => x.Name));
            // the import ran as one command of its name: the tree shows the class, and one undo takes it away
            var tree = (GarreTix.Controls.FastTree.FastTree)Field(Field(mainForm, typeof(MainForm), "projectTreeSidebar"), typeof(ElleRen.Sidebars.ProjectTree.ProjectTreeSidebar), "projectTree");
            Assert.Contains(tree.GetAllNodes(), x => x.Text.Contains("Cart"));
            // The newest entry on the undo stack is named after the import, which shows that the
            // whole import is a single command.
            Assert.Equal("AssemblyImport", mainForm.Project.ExecutedCommands.UndoStack.First.Value.ToString());
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.Undo.Command);
            Assert.DoesNotContain(mainForm.Project.GetAllModelElementsInProject(), x => x.Name == "Cart");
            Directory.Delete(folder);
            File.Delete(dll);
        }
    }
}
