/*
 * Saves projects to temporary files with SimXmlWriter, reads them back with SimXmlReader, and
 * compares folders, diagrams, elements and their settings, links and versions with what was built.
 * Other tests cover the XMI exporter and importer, importing foreign diagram files with undo and
 * redo, moving elements back onto the canvas, and undoing a move. Most tests start from
 * NewProject, which gives one folder with one class diagram, and place elements through
 * CreateCommand on the project's command stack. Temporary files get a GUID in their names and are
 * deleted once read.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using Xunit;

namespace Tests.CoreModel
{
    /// <summary>
    /// The tests share no state: each builds its own project, and every save writes to a fresh
    /// file.
    /// </summary>
    public class ProjectFileTests
    {
        /// <summary>
        /// Returns the project, its folder and its class diagram as a tuple, so each test can take
        /// what it needs and discard the rest with underscores.
        /// </summary>
        private static (Project, Folder, UmlClassDiagram) NewProject()
        {
            var project = new Project("Shop");
            var folder = new Folder(project) { Name = "Orders" };
            project.AddFolder(folder);
            var diagram = new UmlClassDiagram(folder) { Name = "Main" };
            project.Execute(new AddNewDiagramCommand(folder, diagram, false));
            return (project, folder, diagram);
        }

        /// <summary>
        /// Bounds are set before CreateCommand, so the class is placed where the test expects it.
        /// The shape is returned for later connectors, groups and assertions.
        /// </summary>
        private static ConcreteUmlClass AddClass(Project project, Diagram diagram, string name, RectangleF bounds)
        {
            var shape = new ConcreteUmlClass(new UmlClass(project, name)) { Bounds = bounds };
            project.Execute(new CreateCommand(shape, diagram, ElementProjectVisibility.Project));
            return shape;
        }

        /// <summary>
        /// A project written by the program's writer and opened by its reader keeps its folder with
        /// its resource item, the diagram in it (locked), the classes with their bounds, own style,
        /// docking, anchors, custom id, tagged value, stereotype and documentation, and the
        /// association between them, on the diagram and in the model; a CRC card opens with its class.
        /// </summary>
        [Fact]
        public void ProjectSavedAndOpenedKeepsFoldersDiagramsElementsAndTheirProperties()
        {
            var (project, folder, diagram) = NewProject();
            // The resource item is added through a command with the folder as target; only its
            // path is checked after reading.
            project.Execute(new AddResourceItemCommand(folder, new ResourceItem(project, "Terms", "terms.pdf") { Type = ResourceType.File }));
            var order = AddClass(project, diagram, "Order", new RectangleF(10, 20, 120, 80));
            var line = AddClass(project, diagram, "OrderLine", new RectangleF(300, 20, 120, 80));
            // Set directly on the model element, not through a command; the custom id must still
            // be written.
            order.ModelElement.CustomID = "C1";
            // A copy of the line's style, with a 22 point font in a copied text style. Only
            // OrderLine gets its own style, so Order must still report HasDefaultStyle after
            // reading.
            line.Style = new ItemStyle(line.Style) { TextStyle = new TextStyle(line.Style.TextStyle) { Font = new Font(line.Style.TextStyle.Font.FontFamily, 22) } };
            // Dock and anchor are set on OrderLine only; Order must read back with no docking.
            line.DockStyle = ElementDockStyle.Top;
            line.AnchorStyle = ElementAnchorStyles.Right | ElementAnchorStyles.Bottom;
            ((ModelElement)order.ModelElement).AddTaggedValue(new TaggedValue("author", TaggedValueType.Text, "Ann"));
            ((ModelElement)order.ModelElement).AddStereotype(new ElleRen.Core.Projecting.Stereotypes.Stereotype("entity"));
            ItemDocumentation.SetMainDocumentation(order.ModelElement, new GarreTix.Common.TextRendering.FormattedText("Placed by a customer"));
            // The association's model links the two model classes and its shape links the two
            // shapes. After reading, both levels are checked, the shape ends with Assert.Same
            // against the read classes.
            var association = new ConcreteUmlRelation(new UmlAssociation(project, "lines") { FromItem = order.ModelElement, ToItem = line.ModelElement }) { FromItem = order, ToItem = line };
            project.Execute(new CreateCommand(association, diagram, ElementProjectVisibility.Project));
            // The CRC card's shape comes from its model element's CreateDiagramElement with the
            // given bounds.
            var card = new ElleRen.Core.DiagramItems.Crc.CrcCard(project, "Payment").CreateDiagramElement(new RectangleF(10, 300, 120, 80));
            project.Execute(new CreateCommand(card, diagram, ElementProjectVisibility.Project));
            // The diagram is locked through a command after all elements are placed; the read
            // diagram must report Locked.
            project.Execute(new ElleRen.Core.Commands.PropertiesCommands.SetDiagramLockedCommand(diagram, true));

            // A GUID in the name gives each run its own file in the temp folder.
            string path = Path.Combine(Path.GetTempPath(), "project-" + System.Guid.NewGuid() + ".simp");
            new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(path);
            // The reader takes the path as a GarreTixPath of the local computer kind.
            Project read = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load();
            // Deleted right after Load, so the file is gone before any assertion can fail.
            File.Delete(path);

            // Assert.Single on folders, resource items and diagrams also checks that reading
            // creates no extra ones.
            var readFolder = Assert.Single(read.Folders);
            Assert.Equal("Orders", readFolder.Name);
            Assert.Equal("terms.pdf", Assert.Single(readFolder.ResourceItems).ResourcePath);
            var readDiagram = Assert.IsType<UmlClassDiagram>(Assert.Single(readFolder.Diagrams));
            Assert.Equal("Main", readDiagram.Name);
            Assert.True(readDiagram.Locked);
            // Indexed by class name; ToDictionary would throw if two read classes had the same
            // name.
            var classes = readDiagram.AllElements.OfType<ConcreteUmlClass>().ToDictionary(x => x.ModelElement.Name);
            Assert.Equal(new RectangleF(10, 20, 120, 80), classes["Order"].Bounds);
            Assert.Equal("C1", classes["Order"].ModelElement.CustomID);
            Assert.Equal(ElementDockStyle.Top, classes["OrderLine"].DockStyle);
            Assert.Equal(ElementAnchorStyles.Right | ElementAnchorStyles.Bottom, classes["OrderLine"].AnchorStyle);
            Assert.Equal(ElementDockStyle.None, classes["Order"].DockStyle);
            Assert.Equal(22, classes["OrderLine"].Style.TextStyle.Font.Size);
            Assert.True(classes["Order"].HasDefaultStyle);
            Assert.Equal("Ann", Assert.Single(((ModelElement)classes["Order"].ModelElement).TaggedValues).Text);
            Assert.Equal("entity", Assert.Single(((ModelElement)classes["Order"].ModelElement).Stereotypes).Name);
            // Trim lets the documentation text carry whitespace around it; the words themselves
            // must match.
            Assert.Equal("Placed by a customer", ItemDocumentation.GetWholeDocumentationText(classes["Order"].ModelElement, false).Trim());
            var readAssociation = Assert.Single(readDiagram.AllElements.OfType<ConcreteUmlRelation>());
            Assert.Same(classes["Order"], readAssociation.FromItem);
            Assert.Same(classes["OrderLine"], readAssociation.ToItem);
            Assert.Same(classes["Order"].ModelElement, ((UmlAssociation)readAssociation.ModelElement).FromItem);
            Assert.Equal("Payment", readDiagram.AllElements.OfType<ElleRen.Core.DiagramItems.Crc.ConcreteCrcCard>().Single().ModelElement.Name);
        }

        /// <summary>
        /// A diagram copied into a new version, as "new diagram version" copies it, and moved to that version keeps
        /// its version when the project is opened again, and its element is a version of its original again.
        /// </summary>
        [Fact]
        public void DiagramAndElementVersionsAreKept()
        {
            var (project, _, diagram) = NewProject();
            // Only the uid is kept, because after reading the original element is a different
            // object that is looked up by this id.
            string order = AddClass(project, diagram, "Order", new RectangleF(10, 20, 120, 80)).ModelElement.Uid;
            // The version is registered with the project before the copy is made, so the file
            // holds it and the read project has exactly one version.
            var version = new ElleRen.Core.Projecting.Versioning.ModelVersion("2.0");
            project.Versions.Add(version);
            // The duplicator with CreateNewVersion makes the copy's element a version of the
            // original, as the version count after reading shows.
            var copy = new ElleRen.Core.Duplication.Duplicator { CreateNewVersion = true, Version = version }.DuplicateDiagram(diagram, "Main_2.0", null).DuplicatedDiagram;
            // The copy is then moved to the new version through the command, so the copied diagram
            // carries the version when written.
            project.Execute(new ElleRen.Core.Commands.Versioning.ChangeDiagramModelVersionCommand(copy, version));

            string path = Path.Combine(Path.GetTempPath(), "project-" + System.Guid.NewGuid() + ".simp");
            new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(path);
            Project read = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load();
            File.Delete(path);

            var readVersion = Assert.Single(read.Versions);
            // The copy must point to the read version object itself, while the original diagram
            // has no version.
            Assert.Same(readVersion, read.GetAllDiagrams().Single(x => x.Name == "Main_2.0").Version);
            Assert.Null(read.GetAllDiagrams().Single(x => x.Name == "Main").Version);
            // Starting from the original element found by uid, the version list holds it and its
            // copy: 2 entries, and the one with another uid belongs to the read version.
            var versions = read.GetModelElementVersions(read.GetModelElementById(order, false));
            Assert.Equal(2, versions.Count);
            Assert.Same(readVersion, Assert.Single(versions, x => x.Uid != order).Version);
        }

        /// <summary>
        /// What the ERD, IDEF, BPMN and structogram element kinds set for their notation (a weak
        /// entity, an identifying relationship, a control arrow, a default flow with its condition, a
        /// compensating transaction, a loop that tests at its end) is kept.
        /// </summary>
        [Fact]
        public void NotationSettingsOfErdIdefBpmnAndStructogramElementsAreKept()
        {
            var (project, _, diagram) = NewProject();
            // Each element sets its notation value by initializer; none of them is placed on a
            // diagram.
            var elements = new IModelElement[]
            {
                new ElleRen.Core.DiagramItems.ErdChen.ErdChenEntity(project, "Item") { EntityType = ElleRen.Core.DiagramItems.ErdChen.ErdChenEntityType.Weak },
                new ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship(project, "has") { IsIdentifying = true },
                new ElleRen.Core.DiagramItems.Idef0.Idef0Connector(project, "rules") { ConnectorKind = ElleRen.Core.DiagramItems.Idef0.Idef0ConnectorKind.Control },
                new ElleRen.Core.DiagramItems.Bpmn.BpmnSequenceFlow(project, "else") { IsDefault = true, Condition = "total > 100" },
                new ElleRen.Core.DiagramItems.Bpmn.BpmnTransaction(project, "booking") { IsForCompensation = true, Method = ElleRen.Core.DiagramItems.Bpmn.TransactionMethod.Compensation },
                new ElleRen.Core.DiagramItems.NassiShneiderman.NsdLoop(project, "retry") { Type = ElleRen.Core.DiagramItems.NassiShneiderman.NsdLoopType.After }
            };
            // AddElement puts them in the project without shapes, so the file must carry model
            // elements that no diagram shows.
            foreach (var element in elements) project.AddElement(element);

            // Looked up by name, so each cast below picks the element made with that name.
            var read = SaveAndOpen(project).GetAllModelElementsInProject().ToDictionary(x => x.Name);
            Assert.Equal(ElleRen.Core.DiagramItems.ErdChen.ErdChenEntityType.Weak, ((ElleRen.Core.DiagramItems.ErdChen.ErdChenEntity)read["Item"]).EntityType);
            Assert.True(((ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship)read["has"]).IsIdentifying);
            Assert.Equal(ElleRen.Core.DiagramItems.Idef0.Idef0ConnectorKind.Control, ((ElleRen.Core.DiagramItems.Idef0.Idef0Connector)read["rules"]).ConnectorKind);
            var flow = (ElleRen.Core.DiagramItems.Bpmn.BpmnSequenceFlow)read["else"];
            Assert.True(flow.IsDefault);
            Assert.Equal("total > 100", flow.Condition);
            var transaction = (ElleRen.Core.DiagramItems.Bpmn.BpmnTransaction)read["booking"];
            Assert.True(transaction.IsForCompensation);
            Assert.Equal(ElleRen.Core.DiagramItems.Bpmn.TransactionMethod.Compensation, transaction.Method);
            Assert.Equal(ElleRen.Core.DiagramItems.NassiShneiderman.NsdLoopType.After, ((ElleRen.Core.DiagramItems.NassiShneiderman.NsdLoop)read["retry"]).Type);
        }

        /// <summary>
        /// A project saved with a password opens with it, and keeps it so that saving it again
        /// encrypts it again.
        /// </summary>
        [Fact]
        public void EncryptedProjectOpensWithItsPasswordAndKeepsIt()
        {
            var (project, _, diagram) = NewProject();
            AddClass(project, diagram, "Order", new RectangleF(10, 20, 120, 80));
            // The handler below answers the reader's PasswordRequested event with the same
            // password. It is attached before Load, so it is in place when the reader asks.
            project.Password = "secret";
            string path = Path.Combine(Path.GetTempPath(), "project-" + System.Guid.NewGuid() + ".simp");
            new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(path);
            var reader = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path));
            reader.PasswordRequested += (sender, e) => e.Password = "secret";
            Project read = reader.Load();
            File.Delete(path);

            Assert.Equal("Order", Assert.Single(read.GetAllDiagrams().Single().AllElements).ModelElement.Name);
            Assert.Equal("secret", read.Password);
        }

        /// <summary>
        /// An element nested in a container (a class in a package) is in that container again when
        /// the project is opened, and its model element is owned by the container's again; the
        /// container keeps its nested diagram and the diagram it is associated with.
        /// </summary>
        [Fact]
        public void NestedElementIsInItsContainerAgainWhenTheProjectIsOpened()
        {
            var (project, _, diagram) = NewProject();
            // The package, 400 by 300 from the origin, is large enough to hold the class placed at
            // 20,40.
            var package = new ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlPackage(new ElleRen.Core.DiagramItems.Uml.UmlPackage(project, "Sales")) { Bounds = new RectangleF(0, 0, 400, 300) };
            project.Execute(new CreateCommand(package, diagram, ElementProjectVisibility.Project));
            var order = AddClass(project, diagram, "Order", new RectangleF(20, 40, 120, 80));
            // The container is filled through a command, and after reading the class's model
            // element must be owned by the package's model element.
            project.Execute(new AddToContainerCommand(new System.Collections.Generic.List<IConcreteDiagramElement> { order }, package));
            // The nested diagram is built with the package's model element as its parent and added
            // through a command, while the associated diagram is added directly.
            project.Execute(new AddNestedDiagramCommand(project, new UmlClassDiagram(package.ModelElement) { Name = "Inside" }, package.ModelElement));
            package.ModelElement.AddAssociatedDiagram(diagram);

            string path = Path.Combine(Path.GetTempPath(), "project-" + System.Guid.NewGuid() + ".simp");
            new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(path);
            Project read = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load();
            File.Delete(path);

            // The chain of Single calls also shows that the nested diagram does not count among
            // the folder's diagrams: the folder holds only Main.
            var readClass = Assert.Single(Assert.Single(Assert.Single(read.Folders).Diagrams).AllElements.OfType<ConcreteUmlClass>());
            Assert.Equal("Sales", Assert.IsType<ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlPackage>(readClass.Container).ModelElement.Name);
            Assert.Same(readClass.Container.ModelElement, readClass.ModelElement.Owner);
            Assert.Equal("Inside", Assert.Single(readClass.Container.ModelElement.NestedDiagrams).Name);
            Assert.Equal("Main", Assert.Single(readClass.Container.ModelElement.AssociatedDiagrams).Name);
        }

        /// <summary>
        /// The project's data sources (with their settings) and macros are saved in the project file and read back.
        /// </summary>
        [Fact]
        public void DataSourcesAndMacrosAreKept()
        {
            var (project, _, _) = NewProject();
            // A CSV data source with a name and a file name. Its Uid is compared with the
            // original's, so the reader must keep ids instead of making new ones.
            project.DataSources.Add(new ElleRen.Core.Projecting.DynamicData.CsvFileDataSource(project) { Name = "Orders", FileName = "orders.csv" });
            var macro = new ElleRen.Core.CommandProcessing.Macros.MacroProgram { Name = "Rename" };
            // One macro action naming the set-name command with a single argument; reading must
            // keep that argument's data.
            macro.Actions.Add(new ElleRen.Core.CommandProcessing.Macros.MacroAction(ElleRen.Core.CommandProcessing.CommandCatalog.SetName, new[] { new ElleRen.Core.CommandProcessing.CommandArgument("Order") }));
            project.Macros.Add(macro);

            Project read = SaveAndOpen(project);

            var dataSource = Assert.IsType<ElleRen.Core.Projecting.DynamicData.CsvFileDataSource>(Assert.Single(read.DataSources));
            Assert.Equal(("Orders", "orders.csv", project.DataSources[0].Uid), (dataSource.Name, dataSource.FileName, dataSource.Uid));
            var readMacro = Assert.Single(read.Macros);
            Assert.Equal("Rename", readMacro.Name);
            Assert.Equal("Order", Assert.Single(Assert.Single(readMacro.Actions).Arguments).Data);
        }

        /// <summary>
        /// Same steps as the tests that save inline: write with embedded images to a unique temp
        /// file, read it back, delete it and return the read project.
        /// </summary>
        private static Project SaveAndOpen(Project project)
        {
            string path = Path.Combine(Path.GetTempPath(), "project-" + System.Guid.NewGuid() + ".simp");
            new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(path);
            Project read = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load();
            File.Delete(path);
            return read;
        }

        /// <summary>
        /// A part keeps its element kind and its own type (both named "type" by the file) and is
        /// static again when the project is opened (a SysML port its type too), which keeps its custom types, its filters, its
        /// default type set and the common data whose type sets it uses; an abstract class stays
        /// abstract, a composition, a vertical fork, a deep history and a disabled button stay what
        /// they were, and so does a checked check box; a connector that stands in a group with its ends
        /// is joined to them again.
        /// </summary>
        [Fact]
        public void TypedPartAndGroupedConnectorKeepTheirTypeAndEnds()
        {
            var (project, _, diagram) = NewProject();
            // Project-level settings: a custom type with a description, a field filter and the
            // default type set, each checked on the read project.
            project.TypeManager.CustomTypes.AddType(new ElleRen.Core.Projecting.Types.UmlType("Money") { Description = "An amount in euros" });
            project.Filters.Add(new ElleRen.Core.Filters.CustomFilter("Paid") { IsFieldFilter = true });
            project.Execute(new ElleRen.Core.Commands.PropertiesCommands.SetProjectTypeSetCommand(project, "Java"));
            // The part's type is fetched or created by name through the type manager; the part is
            // also made static and gets a multiplicity.
            var part = new ElleRen.Core.DiagramItems.UmlObjects.UmlPart(project, "engine") { Type = project.TypeManager.GetTypeOrCreateNew(null, "Motor"), Multiplicity = "1", IsStatic = true };
            // CreateTypedDiagramElement gives the part's shape, placed at the given rectangle.
            project.Execute(new CreateCommand(part.CreateTypedDiagramElement(new RectangleF(500, 20, 80, 40)), diagram, ElementProjectVisibility.Project));
            var port = new ElleRen.Core.DiagramItems.SysML.SysMLProxyPort(project, "power") { Type = project.TypeManager.GetTypeOrCreateNew(null, "Volt") };
            project.Execute(new CreateCommand(port.CreateDiagramElement(new RectangleF(500, 80, 20, 20)), diagram, ElementProjectVisibility.Project));
            var order = AddClass(project, diagram, "Order", new RectangleF(10, 20, 120, 80));
            ((UmlClass)order.ModelElement).IsAbstract = true;
            var line = AddClass(project, diagram, "OrderLine", new RectangleF(300, 20, 120, 80));
            // This association's model element gets no ends of its own; only the shape's ends are
            // set, and the composition type is set on the model after placement.
            var association = new ConcreteUmlRelation(new UmlAssociation(project, "lines")) { FromItem = order, ToItem = line };
            project.Execute(new CreateCommand(association, diagram, ElementProjectVisibility.Project));
            ((UmlAssociation)association.ModelElement).RelationType = UmlRelationType.Composition;
            var fork = new UmlForkJoin(project, "split") { Orientation = ForkJoinOrientation.Vertical };
            project.Execute(new CreateCommand(fork.CreateDiagramElement(new RectangleF(700, 20, 10, 60)), diagram, ElementProjectVisibility.Project));
            // This constructor takes the history type directly and a fresh GUID string as its
            // fourth argument.
            var history = new UmlHistory(project, UmlHistoryType.Deep, "back", System.Guid.NewGuid().ToString());
            project.Execute(new CreateCommand(history.CreateDiagramElement(new RectangleF(800, 20, 30, 30)), diagram, ElementProjectVisibility.Project));
            var button = new ElleRen.Core.DiagramItems.UserInterface.UIButton(project, "Pay") { Disabled = true };
            project.Execute(new CreateCommand(button.CreateDiagramElement(new RectangleF(600, 20, 80, 30)), diagram, ElementProjectVisibility.Project));
            var checkBox = new ElleRen.Core.DiagramItems.UserInterface.UICheckBox(project, "Gift") { CheckState = ElleRen.Core.DiagramItems.UserInterface.UICheckState.Checked };
            project.Execute(new CreateCommand(checkBox.CreateDiagramElement(new RectangleF(600, 60, 80, 30)), diagram, ElementProjectVisibility.Project));
            // Order, OrderLine and the association between them go into one group, so the
            // connector is grouped together with both of its ends.
            project.Execute(new CreateGroupCommand(new IConcreteDiagramElement[] { order, line, association }, diagram));

            var read = SaveAndOpen(project);
            Assert.Equal("An amount in euros", read.TypeManager.CustomTypes.Types.Single(x => x.Name == "Money").Description);
            // The project's common data repository must exist after reading.
            Assert.NotNull(read.CommonDataRepository);
            Assert.True(Assert.Single(read.Filters).IsFieldFilter);
            Assert.Equal("Java", read.DefaultTypeSetName);
            var readElements = read.GetAllDiagrams().Single().AllElements;
            var readPart = Assert.IsType<ElleRen.Core.DiagramItems.UmlObjects.UmlPart>(readElements.Single(x => x.ModelElement?.Name == "engine").ModelElement);
            Assert.Equal("Motor", readPart.Type.Name);
            Assert.Equal("1", readPart.Multiplicity);
            Assert.True(readPart.IsStatic);
            Assert.Equal("Volt", readElements.Select(x => x.ModelElement).OfType<ElleRen.Core.DiagramItems.SysML.SysMLProxyPort>().Single().Type.Name);
            Assert.True(Assert.IsType<ElleRen.Core.DiagramItems.UserInterface.UIButton>(readElements.Single(x => x.ModelElement?.Name == "Pay").ModelElement).Disabled);
            Assert.Equal(ElleRen.Core.DiagramItems.UserInterface.UICheckState.Checked, readElements.Select(x => x.ModelElement).OfType<ElleRen.Core.DiagramItems.UserInterface.UICheckBox>().Single().CheckState);
            // The only group on the read diagram. Its connector must be joined to the grouped
            // shapes themselves, which Assert.Same checks.
            var grouped = readElements.OfType<ElleRen.Core.DiagramItems.ElementGroup>().Single().GroupedElements;
            var readAssociation = grouped.OfType<ConcreteUmlRelation>().Single();
            Assert.Same(grouped.Single(x => x.ModelElement.Name == "Order"), readAssociation.FromItem);
            Assert.True(((UmlClass)readAssociation.FromItem.ModelElement).IsAbstract);
            Assert.Equal(UmlRelationType.Composition, ((UmlAssociation)readAssociation.ModelElement).RelationType);
            Assert.Equal(ForkJoinOrientation.Vertical, readElements.Select(x => x.ModelElement).OfType<UmlForkJoin>().Single().Orientation);
            Assert.Equal(UmlHistoryType.Deep, readElements.Select(x => x.ModelElement).OfType<UmlHistory>().Single().HistoryType);
            Assert.Same(grouped.Single(x => x.ModelElement.Name == "OrderLine"), readAssociation.ToItem);
        }

        /// <summary>
        /// A terminate node and a signal sending, drawn by their tools or made by the element type
        /// that the element tables name, open as the kind they were drawn as.
        /// </summary>
        [Fact]
        public void ElementsWhoseKindsShareATypeNameOpenAsTheirKind()
        {
            var (project, _, diagram) = NewProject();
            // Two pairs: each terminate class and each signal-sending class, placed with their
            // default shapes.
            var elements = new IModelElement[]
            {
                new UmlTerminateNode(project, "byTool"), new UmlTerminatePseudoState(project, "byTable"),
                new UmlSignalSending(project, "sendByTool"), new UmlSendSignalAction(project, "sendByTable")
            };
            foreach (var element in elements)
                project.Execute(new CreateCommand(element.CreateDiagramElement(), diagram, ElementProjectVisibility.Project));

            // Read elements are indexed by model name. Both terminate kinds must come back as
            // ConcreteUmlTerminateNode shapes and both sending kinds as ConcreteUmlSignalSending,
            // and the terminate node must keep its own model class.
            var read = SaveAndOpen(project).GetAllDiagrams().Single().AllElements.ToDictionary(x => x.ModelElement.Name);
            Assert.IsType<UmlTerminateNode>(read["byTool"].ModelElement);
            Assert.IsType<ConcreteUmlTerminateNode>(read["byTool"]);
            Assert.IsType<ConcreteUmlTerminateNode>(read["byTable"]);
            Assert.IsType<ConcreteUmlSignalSending>(read["sendByTool"]);
            Assert.IsType<ConcreteUmlSignalSending>(read["sendByTable"]);
        }

        /// <summary>
        /// The diagrams of a draw.io file are added to the project undoably: their elements are
        /// saved with the project (a flow with its ends), undo takes them out of the project and redo
        /// puts them back. The folder of a BPMN import leaves the project with its elements on undo.
        /// </summary>
        [Fact]
        public void ImportedDrawioDiagramsAreSavedAndImportsAreUndoneWithTheirElements()
        {
            var (project, folder, _) = NewProject();
            string file = Path.Combine(Path.GetTempPath(), "import-" + System.Guid.NewGuid() + ".drawio");
            // A minimal diagram file: two vertices, Order at 10,10 and Ship at 10,100, and an edge
            // from a to b.
            File.WriteAllText(file, "<mxGraphModel><root><mxCell id='0'/><mxCell id='1' parent='0'/>"
                + "<mxCell id='a' value='Order' vertex='1' parent='1'><mxGeometry x='10' y='10' width='80' height='40'/></mxCell>"
                + "<mxCell id='b' value='Ship' vertex='1' parent='1'><mxGeometry x='10' y='100' width='80' height='40'/></mxCell>"
                + "<mxCell id='e' edge='1' source='a' target='b' parent='1'/></root></mxGraphModel>");
            // The importer returns the diagrams it made. The same temp file is then overwritten
            // with a one-task BPMN process and imported as folders.
            var drawio = new ElleRen.Core.Importing.Drawio.DrawioImporter(project, folder).Import(file);
            File.WriteAllText(file, "<definitions xmlns='http://www.omg.org/spec/BPMN/20100524/MODEL' name='Orders'><process id='p'>"
                + "<task id='t' name='Pack'/></process></definitions>");
            var bpmn = new ElleRen.Core.Xmi.Bpmn.BpmnImporter(project).ImportFile(file);
            File.Delete(file);
            // Taken before the add commands; the later count of 3 after redo needs all three
            // imported elements to be in this list already.
            var imported = project.GetAllModelElementsInProject().Where(x => x.Name == "Order" || x.Name == "Ship" || x.Name == "Pack").ToList();
            // The diagram and the folder are added by two commands, so two undos and two redos
            // cover both.
            project.Execute(new AddNewDiagramCommand(folder, drawio.Single(), false));
            project.Execute(new AddFolderCommand(project, bpmn.Single()));

            // The saved and read flowchart diagram holds the two vertices and the flow between
            // them, 3 elements in all.
            var readDiagram = SaveAndOpen(project).GetAllDiagrams().Single(x => x is ElleRen.Core.Diagrams.Other.FlowchartDiagram);
            Assert.Equal(3, readDiagram.AllElements.Count);
            var flow = readDiagram.AllElements.Select(x => x.ModelElement).OfType<ElleRen.Core.DiagramItems.Flowchart.Flow>().Single();
            Assert.Equal("Order", flow.FromItem.Name);
            Assert.Equal("Ship", flow.ToItem.Name);
            // Undo and redo run on the original in-memory project, not on the read one; after two
            // undos none of the imported elements is left in it.
            project.Undo();
            project.Undo();
            Assert.Empty(project.GetAllModelElementsInProject().Intersect(imported));
            project.Redo();
            project.Redo();
            Assert.Equal(3, project.GetAllModelElementsInProject().Intersect(imported).Count());
        }

        /// <summary>
        /// A graphic dropped on a diagram stands as a custom shape; the project file keeps its
        /// graphic. The position check puts an element lying off the canvas back on it and leaves
        /// the others where they are.
        /// </summary>
        [Fact]
        public void DroppedGraphicIsSavedWithItsShapeAndElementsOffTheCanvasAreMovedBack()
        {
            var (project, _, diagram) = NewProject();
            var graphic = new ElleRen.Core.CustomGraphics.Graphic();
            // An ellipse 40 by 20 at the origin forms the custom shape's graphic.
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddEllipse(0, 0, 40, 20);
            graphic.AddElements(new[] { new ElleRen.Core.CustomGraphics.PathElement(path) });
            var shape = new ElleRen.Core.DiagramItems.Drawing.CustomShape(project, "Cloud") { CustomShape = graphic };
            // Placed at x = -30, left of the canvas; this CreateCommand is called without a
            // visibility argument.
            project.Execute(new CreateCommand(shape.CreateTypedDiagramElement(new RectangleF(-30, 50, 40, 20)), diagram));
            // Order starts at y = -20, above the canvas, while OrderLine lies fully on it.
            var order = AddClass(project, diagram, "Order", new RectangleF(10, -20, 120, 80));
            var line = AddClass(project, diagram, "OrderLine", new RectangleF(300, 20, 120, 80));

            // CheckPositions moves only the negative coordinate to 0 and keeps the size. The shape
            // goes from -30,50 to 0,50 and Order from 10,-20 to 10,0, while OrderLine stays at
            // 300,20.
            project.CheckPositions();
            Assert.Equal(new RectangleF(0, 50, 40, 20), diagram.AllElements.OfType<ElleRen.Core.DiagramItems.Drawing.ConcreteCustomShape>().Single().Bounds);
            Assert.Equal(new RectangleF(10, 0, 120, 80), order.Bounds);
            Assert.Equal(new RectangleF(300, 20, 120, 80), line.Bounds);

            string file = Path.Combine(Path.GetTempPath(), "project-" + System.Guid.NewGuid() + ".simp");
            new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(file);
            Project read = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, file)).Load();
            File.Delete(file);
            var readShape = read.GetAllDiagrams().Single().AllElements.OfType<ElleRen.Core.DiagramItems.Drawing.ConcreteCustomShape>().Single();
            // The read graphic keeps its own 0,0,40,20 bounds, independent of where its shape
            // stands on the diagram.
            Assert.Equal(new Rectangle(0, 0, 40, 20), readShape.ModelElement.CustomShape.GetBounds());
        }

        /// <summary>
        /// What an element kind keeps beside its layout (a pool's orientation and closed flag) is
        /// written with the diagram and read back, a task stands in its pool again, and a group opens
        /// with its text item and text;
        /// a file whose layers hold their elements' layout alone, as written before, still opens
        /// with the elements where they stood.
        /// </summary>
        [Fact]
        public void ElementDetailsAreSavedWithTheDiagramAndFilesWithoutThemStillOpen()
        {
            var project = new Project("Orders");
            var folder = new Folder(project) { Name = "Process" };
            project.AddFolder(folder);
            var diagram = new ElleRen.Core.Diagrams.Bpmn.BpmnCollaborationDiagram(folder) { Name = "Main" };
            project.Execute(new AddNewDiagramCommand(folder, diagram, false));
            // The pool's constructor takes its bounds; vertical and closed are set by initializer.
            var pool = new ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnPool(new ElleRen.Core.DiagramItems.Bpmn.BpmnPool(project, "Shop"), new RectangleF(10, 10, 200, 400)) { IsVertical = true, IsClosed = true };
            project.Execute(new CreateCommand(pool, diagram, ElementProjectVisibility.Project));
            // This CreateCommand overload passes the pool as fourth argument, and the read task
            // must have the pool as its container.
            project.Execute(new CreateCommand(new ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnTask(new ElleRen.Core.DiagramItems.Bpmn.BpmnTask(project, "Pay"), new RectangleF(40, 50, 100, 60)), diagram, ElementProjectVisibility.Project, pool, null));
            var note = new ElleRen.Core.DiagramItems.Drawing.TextItem(project, "Note") { Text = "Paid orders only" };
            var noteShape = note.CreateTypedDiagramElement(new RectangleF(300, 10, 100, 40));
            project.Execute(new CreateCommand(noteShape, diagram, ElementProjectVisibility.Project));
            // The text item is grouped alone; the read group must hold exactly that item, with its
            // text.
            project.Execute(new CreateGroupCommand(new IConcreteDiagramElement[] { noteShape }, diagram));

            string path = Path.Combine(Path.GetTempPath(), "project-" + System.Guid.NewGuid() + ".simp");
            new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(path);
            var readElements = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load().GetAllDiagrams().Single().AllElements.ToList();
            var readPool = readElements.OfType<ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnPool>().Single();
            Assert.True(readPool.IsVertical);
            Assert.True(readPool.IsClosed);
            Assert.Same(readPool, readElements.OfType<ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnTask>().Single().Container);
            var readGroup = readElements.OfType<ElleRen.Core.DiagramItems.ElementGroup>().Single();
            Assert.Equal("Paid orders only", Assert.IsType<ElleRen.Core.DiagramItems.Drawing.ConcreteTextItem>(Assert.Single(readGroup.GroupedElements)).ModelElement.Text);

            var file = XDocument.Load(path);
            // ToList takes all items first, because ReplaceWith changes the tree that Descendants
            // would still be walking. Each item becomes an element with the same attributes and
            // none of its child content.
            foreach (var item in file.Descendants("layer").Elements("item").ToList())
                item.ReplaceWith(new XElement("element", item.Attributes()));
            file.Save(path);
            var oldPool = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load().GetAllDiagrams().Single().AllElements.OfType<ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnPool>().Single();
            File.Delete(path);
            // Bounds come from the kept attributes, so the pool stands where it did. The closed
            // flag does not survive the rewrite and reads back false.
            Assert.Equal(new RectangleF(10, 10, 200, 400), oldPool.Bounds);
            Assert.False(oldPool.IsClosed);
        }

        /// <summary>
        /// A project exported to XMI by the program's exporter, each id once (a type that two
        /// attributes use is written once), and imported by its importer into another project gives
        /// back its classes and the association drawn between them.
        /// </summary>
        [Fact]
        public void ProjectExportedToXmiIsImportedBack()
        {
            var (project, _, diagram) = NewProject();
            var order = AddClass(project, diagram, "Order", new RectangleF(10, 20, 120, 80));
            var line = AddClass(project, diagram, "OrderLine", new RectangleF(300, 20, 120, 80));
            // Each class gets an attribute with its own UmlType instance of the same name, and the
            // exporter must still write no id twice.
            foreach (var shape in new[] { order, line })
                ((UmlClass)shape.ModelElement).AddAttribute(new ElleRen.Core.DiagramItems.Fields.AttributeField("code") { Type = new ElleRen.Core.Projecting.Types.UmlType("string") });
            project.Execute(new CreateCommand(new ConcreteUmlRelation(new UmlAssociation(project, "lines")) { FromItem = order, ToItem = line }, diagram, ElementProjectVisibility.Project));

            string path = Path.Combine(Path.GetTempPath(), "xmi-" + System.Guid.NewGuid() + ".xmi");
            new ElleRen.Core.Xmi.NewXmiExporter(project).ExportToFile(path);
            // Collects every xmi:id attribute value in the exported document; comparing its count
            // with the distinct count shows that no id repeats.
            var ids = XDocument.Load(path).Descendants().Select(x => (string)x.Attribute(XName.Get("id", ElleRen.Core.Xmi.XmiFile.XmiNamespaceUri))).Where(x => x != null).ToList();
            // Imported into a fresh project, so nothing from the source project can satisfy the
            // assertions.
            var folders = new ElleRen.Core.Xmi.NewXmiImporter(new Project("Imported")).ImportFile(path);
            File.Delete(path);

            Assert.Equal(ids.Count, ids.Distinct().Count());
            // Flattens each returned folder together with all its nested folders and gathers their
            // elements.
            var elements = folders.SelectMany(x => new[] { x }.Concat(x.GetAllNestedFolders())).SelectMany(x => x.Elements).ToList();
            Assert.Contains("Order", elements.Select(x => x.Name));
            Assert.Contains("OrderLine", elements.Select(x => x.Name));
            var association = Assert.Single(elements.OfType<UmlAssociation>());
            // The association's ends must come back in the direction they were drawn, Order to
            // OrderLine.
            Assert.Equal(new[] { "Order", "OrderLine" }, new[] { association.FromItem.Name, association.ToItem.Name });
        }

        /// <summary>Core's own commands run on the project's stack: a move is undone and redone.</summary>
        [Fact]
        public void MoveCommandIsUndoneAndRedoneThroughTheProject()
        {
            var (project, _, diagram) = NewProject();
            var order = AddClass(project, diagram, "Order", new RectangleF(10, 20, 120, 80));

            // Moves by 30 and 40: the class at 10,20 ends at 40,60; undo returns it to 10,20 and
            // redo to 40,60.
            project.Execute(new MoveCommand(new System.Collections.Generic.List<IConcreteDiagramElement> { order }, 30, 40));
            Assert.Equal(new PointF(40, 60), order.Location);
            project.Undo();
            Assert.Equal(new PointF(10, 20), order.Location);
            project.Redo();
            Assert.Equal(new PointF(40, 60), order.Location);
        }
    }
}
