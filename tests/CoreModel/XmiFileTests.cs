using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Core;

using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.Xmi;
using ElleRen.RibbonDefinition;
using ElleRen.Core.Xmi;
using ElleRen.Core.Xmi.Elements;
using ElleRen.Core.Xmi.Elements.Uml;
using Xunit;

namespace Tests.CoreModel
{
    public class XmiFileTests
    {
        /// <summary>
        /// The exporter's elements written to a file come back through the reader as the UML
        /// classes their xmi:type names, with names, ids and owned attributes, and the SysML
        /// stereotype application stays among the file's elements.
        /// </summary>
        [Fact]
        public void ModelWrittenAndReadBack()
        {
            string path = Path.Combine(Path.GetTempPath(), "xmi-" + System.Guid.NewGuid() + ".xmi");
            var file = new XmiFile();
            var model = new XmiUmlModel(file) { Id = "m1", Name = "Shop" };
            file.Models.Add(model);
            var order = new PackagedElement(file) { Id = "c1", Name = "Order", XmiType = XmiType.UmlClass };
            order.OwnedElements.Add(new OwnedAttribute(file, order) { Id = "a1", Name = "total" });
            model.PackagedElements.Add(order);
            file.Elements.Add(new ElleRen.Core.Xmi.Elements.SysML.Block(file) { Id = "s1", BaseClass = "c1" });
            file.Save(path);

            XmiFile read = XmiFile.Load(path, "");
            File.Delete(path);

            var readModel = Assert.IsType<Model>(Assert.Single(read.Models));
            Assert.Equal("Shop", readModel.Name);
            var readOrder = Assert.IsType<Class>(Assert.Single(readModel.PackagedElement));
            Assert.Equal("Order", readOrder.Name);
            Assert.Same(readOrder, read.GetElement("c1"));
            Assert.Equal("total", Assert.Single(readOrder.OwnedAttribute).Name);
            Assert.Equal("s1", Assert.Single(read.Elements).Id);
        }

        /// <summary>
        /// An element that only points at another by xmi:idref resolves to the loaded element.
        /// </summary>
        [Fact]
        public void ReferenceResolvesToLoadedElement()
        {
            string path = Path.Combine(Path.GetTempPath(), "xmi-" + System.Guid.NewGuid() + ".xmi");
            File.WriteAllText(path,
                "<xmi:XMI xmlns:xmi='http://schema.omg.org/spec/XMI/2.1' xmlns:uml='http://schema.omg.org/spec/UML/2.1'>" +
                "<uml:Model xmi:id='m' name='M'>" +
                "<packagedElement xmi:type='uml:Class' xmi:id='a' name='A'/>" +
                "<packagedElement xmi:type='uml:Class' xmi:id='b' name='B'><generalization xmi:type='uml:Generalization' xmi:id='g' general='a'/></packagedElement>" +
                "</uml:Model></xmi:XMI>");
            XmiFile read = XmiFile.Load(path, "");
            File.Delete(path);

            var b = (Class)read.GetElement("b");
            IClassifier general = Assert.Single(b.Generalization).General;
            Assert.True(general.IsReference);
            Assert.Same(read.GetElement("a"), general.GetResolvedElement());
        }

        /// <summary>
        /// A stereotype application of a user profile has no class: it is kept as it was read, its
        /// base reference is read through GetValue, and a missing file gives no XmiFile.
        /// </summary>
        [Fact]
        public void UnknownElementKeptAndMissingFileGivesNull()
        {
            string path = Path.Combine(Path.GetTempPath(), "xmi-" + System.Guid.NewGuid() + ".xmi");
            File.WriteAllText(path,
                "<xmi:XMI xmlns:xmi='http://schema.omg.org/spec/XMI/2.1' xmlns:uml='http://schema.omg.org/spec/UML/2.1' xmlns:p='urn:p'>" +
                "<uml:Model xmi:id='m' name='M'><packagedElement xmi:type='uml:Class' xmi:id='a' name='A'/></uml:Model>" +
                "<p:Entity xmi:id='s' base_Class='a'/></xmi:XMI>");
            XmiFile read = XmiFile.Load(path, "");
            File.Delete(path);

            var unknown = Assert.IsType<XmiUnknownElement>(Assert.Single(read.Elements));
            Assert.Equal("Entity", unknown.Element.Name.LocalName);
            Assert.Equal("a", XmiElement.GetValue(read, unknown.Element, "base_Class"));
            Assert.Null(XmiFile.Load(path, ""));
        }

        /// <summary>
        /// The XMI file imported into a new project of a new main window, as the user runs it with "create
        /// diagrams" ticked, the result accepted or cancelled (into the project of the window given); the file is deleted.
        /// </summary>
        static MainForm Imported(string path, bool accept = true, MainForm window = null)
        {
            Tests.Program.MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.XmiImport });
            // the file dialog opens on an empty folder: Mono's deadlocks when it closes while making thumbnails of images
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var mainForm = window ?? new MainForm();
            if (window == null) mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is XmiImportResultForm result && result.Visible)
                        ((Button)(accept ? result.AcceptButton : result.CancelButton)).PerformClick();
                    else if (form.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(form) is OpenFileDialog dialog)
                    {
                        Control Field(string name) => (Control)typeof(FileDialog).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
                        Field("fileNameComboBox").Text = path;
                        ((Button)Field("openSaveButton")).PerformClick();
                    }
                }
            };
            timer.Start();
            // the action's dialog opens on the folder that Mono's file dialog remembers
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", folder });
            mainForm.ApplicationProcessor.Execute(ElleRen.Actions.DialogCommandCatalog.ImportXmi);
            timer.Stop();
            File.Delete(path);
            Directory.Delete(folder);
            return mainForm;
        }

        /// <summary>
        /// The import of a two-package model, as the user runs it with "create diagrams" ticked, gives a folder of
        /// the model's name whose diagrams show the classes and the relationships between them, joined at their
        /// ends, kept when the project is saved and opened again: each package drawn around its classes, nothing
        /// overlapping, and the attributes with the visibility the file gives, or none. Cancelled, it leaves the
        /// project as it was.
        /// </summary>
        [Fact]
        public void ImportedModelIsDrawnOnDiagramsOfItsPackages()
        {
            string path = Path.Combine(Path.GetTempPath(), "xmi-" + System.Guid.NewGuid() + ".xmi");
            string xmi =
                "<xmi:XMI xmlns:xmi='http://schema.omg.org/spec/XMI/2.1' xmlns:uml='http://schema.omg.org/spec/UML/2.1'>" +
                "<uml:Model xmi:id='m' name='Shop'>" +
                "<packagedElement xmi:type='uml:Package' xmi:id='p1' name='Sales'>" +
                "<packagedElement xmi:type='uml:Class' xmi:id='a' name='Order'><ownedAttribute xmi:id='a1' name='total' visibility='private'/><ownedAttribute xmi:id='a2' name='placed'/>" +
                "<ownedOperation xmi:id='o1' name='Add'><ownedParameter xmi:id='o1p' name='amount' type='Money'/></ownedOperation></packagedElement>" +
                "<packagedElement xmi:type='uml:Class' xmi:id='b' name='RushOrder'><generalization xmi:type='uml:Generalization' xmi:id='g' general='a'/></packagedElement>" +
                "<packagedElement xmi:type='uml:Class' xmi:id='c' name='Customer'/>" +
                "<packagedElement xmi:type='uml:Association' xmi:id='as' memberEnd='e1 e2'>" +
                "<ownedEnd xmi:id='e1' name='buyer' type='c' association='as'/><ownedEnd xmi:id='e2' name='orders' type='a' association='as'/></packagedElement>" +
                "</packagedElement>" +
                "<packagedElement xmi:type='uml:Package' xmi:id='p2' name='Billing'>" +
                "<packagedElement xmi:type='uml:Class' xmi:id='d' name='Invoice'/><packagedElement xmi:type='uml:Interface' xmi:id='i' name='Payable'/>" +
                "</packagedElement></uml:Model></xmi:XMI>";
            File.WriteAllText(path, xmi);
            using (var cancelled = Imported(path, false))
            {
                Assert.Empty(cancelled.Project.Folders.SelectMany(x => x.Elements));
                Assert.Empty(cancelled.Project.GetAllModelElementsInProject());
                Assert.Empty(cancelled.Project.TypeManager.CustomTypes.Types);
                Assert.False(cancelled.Project.IsChanged);
            }
            File.WriteAllText(path, xmi);
            using var mainForm = Imported(path);

            Folder model = Assert.Single(mainForm.Project.Folders, x => x.Name == "Shop");
            Diagram diagram = Assert.Single(model.Diagrams);
            Assert.Equal(new[] { "Customer", "Invoice", "Order", "Payable", "RushOrder" }, diagram.AllElements.OfType<ConcreteUmlClass>().Select(x => x.Name).OrderBy(x => x));
            diagram = Tests.Program.RibbonCommandTest.SavedAndOpened(mainForm.Project);
            Assert.Equal(5, diagram.AllElements.OfType<ConcreteUmlClass>().Count());
            Assert.All(diagram.AllElements.OfType<ConcreteUmlClass>(), x => Assert.True(Tests.CoreServices.ModelExchangeTests.ShowsAll(x)));
            Assert.Equal(2, diagram.AllElements.OfType<ConcreteRelation>().Count());
            Assert.All(diagram.AllElements.OfType<ConcreteRelation>(), x => Assert.True(Tests.CoreServices.ModelExchangeTests.JoinsItsEnds(x)));
            Assert.Equal(new[] { "- total", "placed" }, ((UmlClass)diagram.AllElements.Single(x => x.Name == "Order").ModelElement).Attributes.Select(x => x.GetAttributeString(true)));

            var sales = diagram.AllElements.OfType<ConcreteUmlPackage>().Single(x => x.Name == "Sales");
            Assert.Equal(new[] { "Customer", "Order", "RushOrder" }, sales.NestedElements.Select(x => x.Name).OrderBy(x => x));
            Assert.True(sales.NestedElements.All(x => sales.Bounds.Contains(x.Bounds)));
            var shapes = diagram.AllElements.Where(x => !(x is ConcreteRelation)).ToList();
            Assert.DoesNotContain(shapes, a => shapes.Any(b => a != b && a.Container != b && b.Container != a && a.Bounds.IntersectsWith(b.Bounds)));
            using var bitmap = (System.Drawing.Bitmap)new ElleRen.Core.Exporting.Images.PngDiagramExporter(diagram).GetBitmap();
            var area = diagram.GetBounds();
            area.Offset((area.Width - bitmap.Width) / 2, (area.Height - bitmap.Height) / 2);
            // the package's left border, below its classes' row
            Assert.Contains(Enumerable.Range(-1, 3), x => bitmap.GetPixel((int)(sales.Bounds.Left - area.Left) + x, (int)(sales.Bounds.Bottom - 10 - area.Top)).ToArgb() != System.Drawing.Color.White.ToArgb());
        }

        /// <summary>
        /// Packages at a file's top level come back from the import as folders of their own, added by the import's
        /// one command: the same file imported again and cancelled leaves those folders and the elements known by id
        /// as they were, and one undo takes the whole import away.
        /// </summary>
        [Fact]
        public void ImportOfTopLevelPackagesIsUndoneAtOnceAndCancelledLeavesTheProjectAsItWas()
        {
            string path = Path.Combine(Path.GetTempPath(), "xmi-" + System.Guid.NewGuid() + ".xmi");
            string Package(string name, params string[] classes) => "<uml:Package xmi:id='" + name + "' name='" + name + "'>" +
                string.Concat(classes.Select(x => "<packagedElement xmi:type='uml:Class' xmi:id='" + x + "' name='" + x + "'/>")) + "</uml:Package>";
            string Written()
            {
                File.WriteAllText(path, "<xmi:XMI xmlns:xmi='http://schema.omg.org/spec/XMI/2.1' xmlns:uml='http://schema.omg.org/spec/UML/2.1'>" +
                    Package("HiveYard", "Hive", "Frame") + Package("HoneyHarvest", "Jar", "Extractor") + "</xmi:XMI>");
                return path;
            }
            using var mainForm = Imported(Written());
            var folders = mainForm.Project.Folders.ToList();
            Assert.Equal(new[] { "HiveYard", "HoneyHarvest" }, folders.Select(x => x.Name));
            var elements = folders.SelectMany(x => x.Elements).ToList();
            Assert.Equal(4, elements.Count);
            Imported(Written(), false, mainForm);

            Assert.Equal(folders, mainForm.Project.Folders);
            Assert.Equal(elements, folders.SelectMany(x => x.Elements));
            Assert.Equal(4, mainForm.Project.GetAllModelElementsInProject().Count);
            Assert.All(elements, x => Assert.Same(x, mainForm.Project.GetModelElementById(x.Uid, false)));
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.Undo.Command);
            Assert.Empty(mainForm.Project.Folders);
            Assert.Empty(mainForm.Project.GetAllModelElementsInProject());
        }

        /// <summary>
        /// The project tree follows the undo and the redo of an import.
        /// </summary>
        [Fact]
        public void ProjectTreeFollowsUndoAndRedoOfAnImport()
        {
            string path = Path.Combine(Path.GetTempPath(), "xmi-" + System.Guid.NewGuid() + ".xmi");
            File.WriteAllText(path, "<xmi:XMI xmlns:xmi='http://schema.omg.org/spec/XMI/2.1' xmlns:uml='http://schema.omg.org/spec/UML/2.1'>" +
                "<uml:Model xmi:id='m' name='Tannery'><packagedElement xmi:type='uml:Class' xmi:id='v' name='LimingVat'/></uml:Model></xmi:XMI>");
            using var mainForm = Imported(path);
            var sidebar = typeof(MainForm).GetField("projectTreeSidebar", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(mainForm);
            var tree = (GarreTix.Controls.FastTree.FastTree)sidebar.GetType().GetField("projectTree", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(sidebar);
            Folder folder = Assert.Single(mainForm.Project.Folders);
            Assert.Contains(tree.GetAllNodes(), x => x.Tag == folder);

            mainForm.ApplicationProcessor.Execute(UIActionCatalog.Undo.Command);
            Assert.DoesNotContain(tree.GetAllNodes(), x => x.Tag == folder);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.Redo.Command);
            Assert.Contains(tree.GetAllNodes(), x => x.Tag == folder);
        }

        /// <summary>
        /// A project's two class diagrams exported to XMI by the program come back from its import as two
        /// diagrams, each showing what it showed (its classes, with their typed attributes, and connectors),
        /// and no box for the project's types; kept when the project is saved and opened again.
        /// </summary>
        [Fact]
        public void TwoDiagramsExportedComeBackAsTwoDiagrams()
        {
            var project = new Project("Harbour");
            var folder = new Folder(project) { Name = "Docks" };
            project.AddFolder(folder);
            ConcreteUmlClass Add(Diagram diagram, string name, string attribute, string type)
            {
                var shape = new ConcreteUmlClass(new UmlClass(project, name)) { Bounds = new System.Drawing.RectangleF(diagram.AllElements.Count * 200, 20, 120, 80) };
                ((UmlClass)shape.ModelElement).AddAttribute(new ElleRen.Core.DiagramItems.Fields.AttributeField(attribute) { Type = new ElleRen.Core.Projecting.Types.UmlType(type) });
                project.Execute(new ElleRen.Core.Commands.CreateCommand(shape, diagram, ElementProjectVisibility.Project));
                return shape;
            }
            foreach (string name in new[] { "Berths", "Cranes" })
                project.Execute(new ElleRen.Core.Commands.AddNewDiagramCommand(folder, new ElleRen.Core.Diagrams.UmlDiagrams.UmlClassDiagram(folder) { Name = name }, false));
            var berth = Add(folder.Diagrams[0], "Berth", "length", "int");
            var ship = Add(folder.Diagrams[0], "Ship", "name", "string");
            project.Execute(new ElleRen.Core.Commands.CreateCommand(new ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation(new UmlAssociation(project, "moors")) { FromItem = berth, ToItem = ship }, folder.Diagrams[0], ElementProjectVisibility.Project));
            Add(folder.Diagrams[1], "Crane", "load", "double");
            Add(folder.Diagrams[1], "Operator", "licence", "string");
            string path = Path.Combine(Path.GetTempPath(), "xmi-" + System.Guid.NewGuid() + ".xmi");
            new StandardXmiExporter(project).ExportToFile(path);

            using var mainForm = Imported(path);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".simp");
            new ElleRen.Core.ProjectXml.SimXmlWriter(mainForm.Project, ElleRen.Core.ProjectXml.ImageSaveType.EmbedImage).Save(file);
            var diagrams = new ElleRen.Core.ProjectXml.SimXmlReader(new GarreTixPath(PathKind.LocalComputer, file)).Load().GetAllDiagrams();
            File.Delete(file);
            Assert.Equal(new[] { "Berth Ship moors", "Crane Operator" }, diagrams.Select(x => string.Join(" ", x.AllElements.Select(e => e.Name))).OrderBy(x => x));
            var shown = diagrams.SelectMany(x => x.AllElements).ToList();
            Assert.Equal(new[] { "double", "int", "string", "string" }, shown.Select(x => x.ModelElement).OfType<UmlClass>().Select(x => x.Attributes.Single().Type.Name).OrderBy(x => x));
            Assert.All(shown.OfType<ConcreteRelation>(), x => Assert.True(Tests.CoreServices.ModelExchangeTests.JoinsItsEnds(x)));
        }
    }
}
