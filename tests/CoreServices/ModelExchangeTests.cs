/*
 * Round-trip and import tests for exchange formats. Each test builds a model in a fresh project,
 * or writes a hand-made input, to a uniquely named temp file, then reads it back through an
 * importer and checks names, kinds, bounds, containment and connections. NewProject, Add and
 * Connect build the diagrams in a form that the checks can compare after reading back.
 * JoinsItsEnds and ShowsAll are internal, so other test classes in the assembly can also call
 * these geometric checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Macros;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.Bpmn;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Exporting.Drawio;
using ElleRen.Core.Filters;
using ElleRen.Core.Importing.Drawio;
using ElleRen.Core.Generation.Diagramming;
using ElleRen.Core.Importing.Json;
using ElleRen.Core.Importing.JsonSchemas;
using ElleRen.Core.Importing.OpenApi;
using ElleRen.Core.Importing.Wsdl;
using ElleRen.Core.Importing.Xsd;
using ElleRen.Core.Layouts.Hierarchy;
using ElleRen.Core.Projecting;
using ElleRen.Core.Xmi.Bpmn;
using Xunit;

namespace Tests.CoreServices
{
    /// <summary>
    /// Export and import of models in other programs' formats (BPMN XML, draw.io), reverse
    /// engineering of data descriptions, macro files, filter normalization and hierarchy layout.
    /// </summary>
    public class ModelExchangeTests
    {
        /// <summary>
        /// A GUID in each name keeps tests that run at the same time from sharing a file; the
        /// extension is supplied per format.
        /// </summary>
        private static string TempFile(string extension) => Path.Combine(Path.GetTempPath(), "exchange-" + Guid.NewGuid() + extension);

        /// <summary>
        /// The folder is added to the project before it is returned, so diagrams created on it are
        /// part of the project. The hierarchy test depends on its name "Main".
        /// </summary>
        private static (Project, Folder) NewProject()
        {
            var project = new Project("Shop");
            var folder = new Folder(project) { Name = "Main" };
            project.AddFolder(folder);
            return (project, folder);
        }

        private static IConcreteDiagramElement Add(Diagram diagram, IModelElement element, RectangleF bounds)
        {
            // Bounds is assigned again after creation so the stored bounds are exactly the given
            // ones, which tests compare after reading back.
            IConcreteDiagramElement item = element.CreateDiagramElement(bounds);
            item.Bounds = bounds;
            diagram.AddElement(item);
            return item;
        }

        private static void Connect(Diagram diagram, IAbstractRelation relation, IConcreteDiagramElement from, IConcreteDiagramElement to)
        {
            // The model relation's ends are set before the concrete relation is created from it,
            // so the concrete item refers to the right model elements.
            relation.FromItem = from.ModelElement;
            relation.ToItem = to.ModelElement;
            // The cast assumes the relation creates a ConcreteRelation; any other result throws
            // InvalidCastException.
            var item = (ConcreteRelation)relation.CreateDiagramElement();
            item.FromItem = from;
            item.ToItem = to;
            // Both ends start at the box centres before UpdatePoints(true) is called and the item
            // is added.
            item.SetStartAndEndPoint(Center(from.Bounds), Center(to.Bounds));
            item.UpdatePoints(true);
            diagram.AddElement(item);
        }

        /// <summary>
        /// For example, bounds (20, 40, 30, 30) give the centre (35, 55).
        /// </summary>
        private static PointF Center(RectangleF bounds) => new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);

        private static float Distance(PointF a, PointF b) => (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));

        private static bool IsOnBorder(PointF point, RectangleF bounds)
        {
            // This forms a band one unit wide on each side of the edge. RectangleF.Contains
            // excludes the right and bottom edges. For bounds (20, 40, 30, 30) the outer box is
            // (19, 39, 32, 32) and the inner one (21, 41, 28, 28), so the point (50, 55) counts as
            // on the border, while (51, 55) does not.
            RectangleF outer = RectangleF.Inflate(bounds, 1, 1), inner = RectangleF.Inflate(bounds, -1, -1);
            return outer.Contains(point) && !inner.Contains(point);
        }

        /// <summary>Whether the element is at least as large as its content needs.</summary>
        internal static bool ShowsAll(IConcreteDiagramElement element)
        {
            RectangleF needed = element.GetAutoSize(ElleRen.Core.DiagramRendering.DiagramDrawer.MeasureDrawer);
            // The check on needed.Height stops an element whose content measures as empty from
            // passing trivially.
            return element.Bounds.Width >= needed.Width && element.Bounds.Height >= needed.Height && needed.Height > 0;
        }

        /// <summary>Whether the connector's ends lie on its two elements' borders, facing each other.</summary>
        internal static bool JoinsItsEnds(ConcreteRelation relation)
        {
            RectangleF from = relation.FromItem.Bounds, to = relation.ToItem.Bounds;
            // The distance condition requires each end to sit on the side facing the other box.
            // For a task (100, 30, 100, 60) and a gateway (250, 35, 50, 50), the centres are 125
            // apart; ends at (200, 60) and (250, 60) are 50 apart and pass, while ends on the far
            // sides would be further apart than the centres.
            return IsOnBorder(relation.StartPoint, from) && IsOnBorder(relation.EndPoint, to)
                && Distance(relation.StartPoint, relation.EndPoint) < Distance(Center(from), Center(to));
        }

        /// <summary>
        /// A process written as BPMN 2.0 XML comes back as a folder with its diagram: the kinds of
        /// its events, tasks and gateways, their bounds and the flows between them.
        /// </summary>
        [Fact]
        public void BpmnProcessWrittenAndReadBack()
        {
            var (project, folder) = NewProject();
            var diagram = new BpmnCollaborationDiagram(folder) { Name = "Ordering" };
            // The start event keeps its default timing. The other shapes set a task type, a
            // gateway type and an end timing, so the test can check that each kind survives.
            var start = Add(diagram, new BpmnEvent(project, "Order received"), new RectangleF(20, 40, 30, 30));
            var task = Add(diagram, new BpmnTask(project, "Check order") { TaskType = TaskType.UserTask }, new RectangleF(100, 30, 100, 60));
            var gateway = Add(diagram, new BpmnGateway(project, "Valid?") { GatewayType = GatewayType.Parallel }, new RectangleF(250, 35, 50, 50));
            var end = Add(diagram, new BpmnEvent(project, "Done") { TimingType = EventTimingType.End }, new RectangleF(350, 40, 30, 30));
            // Only the middle flow is named, so the search for "yes" finds exactly one relation.
            Connect(diagram, new BpmnSequenceFlow(project, ""), start, task);
            Connect(diagram, new BpmnSequenceFlow(project, "yes"), task, gateway);
            Connect(diagram, new BpmnSequenceFlow(project, ""), gateway, end);
            string path = TempFile(".bpmn");

            new BpmnExporter(project, new List<Diagram> { diagram }).ExportToFile(path);
            // The file is read into a separate project, and exactly one folder is expected back.
            Folder read = Assert.Single(new BpmnImporter(new Project("Imported")).ImportFile(path));
            File.Delete(path);

            Diagram readDiagram = Assert.Single(read.Diagrams);
            Assert.Equal("Ordering", readDiagram.Name);
            var items = readDiagram.AllElements.ToList();
            var readTask = (BpmnTask)items.Single(x => x.Name == "Check order").ModelElement;
            Assert.Equal(TaskType.UserTask, readTask.TaskType);
            Assert.Equal(GatewayType.Parallel, ((BpmnGateway)items.Single(x => x.Name == "Valid?").ModelElement).GatewayType);
            Assert.Equal(EventTimingType.End, ((BpmnEvent)items.Single(x => x.Name == "Done").ModelElement).TimingType);
            // Bounds must come back exactly as written.
            Assert.Equal(new RectangleF(100, 30, 100, 60), items.Single(x => x.Name == "Check order").Bounds);
            var flow = items.OfType<ConcreteRelation>().Single(x => x.Name == "yes");
            Assert.Equal(("Check order", "Valid?"), (flow.FromItem.Name, flow.ToItem.Name));
            Assert.Equal(3, items.OfType<ConcreteRelation>().Count());
            // Every one of the three flows must again meet the borders of its shapes and face the
            // other shape after import.
            Assert.All(items.OfType<ConcreteRelation>(), x => Assert.True(JoinsItsEnds(x)));
        }

        /// <summary>
        /// Pools become participants with processes of their own and come back holding their
        /// tasks; a message flow joins the tasks of two pools.
        /// </summary>
        [Fact]
        public void BpmnPoolsAndMessageFlowWrittenAndReadBack()
        {
            var (project, folder) = NewProject();
            var diagram = new BpmnCollaborationDiagram(folder) { Name = "Trade" };
            // The pools are stacked with a 50-unit gap, and each task lies inside its pool's
            // bounds.
            var buyer = Add(diagram, new BpmnPool(project, "Buyer"), new RectangleF(0, 0, 600, 150));
            var seller = Add(diagram, new BpmnPool(project, "Seller"), new RectangleF(0, 200, 600, 150));
            var order = Add(diagram, new BpmnTask(project, "Send order") { TaskType = TaskType.SendTask }, new RectangleF(100, 40, 100, 60));
            var receive = Add(diagram, new BpmnTask(project, "Receive order") { TaskType = TaskType.ReceiveTask }, new RectangleF(100, 240, 100, 60));
            // Container is set explicitly here rather than left to be worked out from position.
            order.Container = buyer;
            receive.Container = seller;
            // The message flow crosses from one pool to the other, unlike the sequence flows in
            // the previous test.
            Connect(diagram, new BpmnMessageFlow(project, "order"), order, receive);
            string path = TempFile(".bpmn");

            new BpmnExporter(project, new List<Diagram> { diagram }).ExportToFile(path);
            Folder read = Assert.Single(new BpmnImporter(new Project("Imported")).ImportFile(path));
            File.Delete(path);

            var items = Assert.Single(read.Diagrams).AllElements.ToList();
            // After reading back, the task's container must be the pool it was exported in.
            Assert.Equal("Seller", items.Single(x => x.Name == "Receive order").Container.Name);
            Assert.Equal(TaskType.SendTask, ((BpmnTask)items.Single(x => x.Name == "Send order").ModelElement).TaskType);
            var flow = Assert.Single(items.OfType<ConcreteRelation>());
            // The flow must come back as a message flow, not a sequence flow.
            Assert.IsType<BpmnMessageFlow>(flow.ModelElement);
            Assert.Equal(("Send order", "Receive order"), (flow.FromItem.Name, flow.ToItem.Name));
        }

        /// <summary>
        /// A file of another XML kind is refused as not supported.
        /// </summary>
        [Fact]
        public void BpmnImportRefusesOtherXml()
        {
            string path = TempFile(".xml");
            // The root element has the right local name but no namespace, so refusing it shows
            // that the importer checks more than the element name.
            File.WriteAllText(path, "<definitions/>");
            try
            {
                Assert.Throws<NotSupportedException>(() => new BpmnImporter(new Project("Imported")).ImportFile(path));
            }
            finally
            {
                // The file is deleted in finally, so it is removed even when the expected
                // exception does not come.
                File.Delete(path);
            }
        }

        /// <summary>
        /// A flowchart written to draw.io comes back as a flowchart with its process, decision and
        /// the flow between them.
        /// </summary>
        [Fact]
        public void FlowchartWrittenToDrawioAndReadBack()
        {
            var (project, folder) = NewProject();
            var diagram = new FlowchartDiagram(folder) { Name = "Check" };
            var process = Add(diagram, new Process(project, "Pack"), new RectangleF(10, 20, 120, 60));
            // The ampersand in the name checks that special XML characters are escaped when
            // written and restored when read.
            var decision = Add(diagram, new Decision(project, "Complete & packed?"), new RectangleF(200, 20, 80, 80));
            Connect(diagram, new Flow(project, "next"), process, decision);
            string path = TempFile(".drawio");
            var exporter = new DrawioExporter();
            exporter.Diagrams.Add(diagram);

            exporter.Export(path);
            // Unlike the BPMN test, the import goes into the same project and folder and returns
            // the diagrams directly.
            Diagram read = Assert.Single(new DrawioImporter(project, folder).Import(path));
            File.Delete(path);

            Assert.Equal("Check", read.Name);
            var items = read.AllElements.ToList();
            Assert.IsType<Process>(items.Single(x => x.Name == "Pack").ModelElement);
            Assert.IsType<Decision>(items.Single(x => x.Name == "Complete & packed?").ModelElement);
            Assert.Equal(new RectangleF(200, 20, 80, 80), items.Single(x => x.Name == "Complete & packed?").Bounds);
            var flow = Assert.Single(items.OfType<ConcreteRelation>());
            // The tuple checks both ends of the flow and that its label survives.
            Assert.Equal(("Pack", "Complete & packed?", "next"), (flow.FromItem.Name, flow.ToItem.Name, flow.Name));
            Assert.True(JoinsItsEnds(flow));
        }

        /// <summary>
        /// The storage model of an EDMX file gives a folder and an ER diagram for each schema, showing its
        /// entities with their typed columns and the relations between them; the import reports its end.
        /// </summary>
        [Fact]
        public void EdmxSchemasBecomeErDiagramsWithTheirRelations()
        {
            string path = TempFile(".edmx");
            // The storage schema has three entity sets: Customer and Orders in schema dbo, Invoice
            // in sales. One association joins Orders.CustomerId to Customer.Id.
            File.WriteAllText(path, "<edmx:Edmx Version='3.0' xmlns:edmx='http://schemas.microsoft.com/ado/2009/11/edmx'><edmx:Runtime><edmx:StorageModels>"
                + "<Schema Namespace='ShopModel.Store' xmlns='http://schemas.microsoft.com/ado/2009/11/edm/ssdl'>"
                + "<EntityContainer Name='Store'><EntitySet Name='Customer' EntityType='Self.Customer' Schema='dbo'/>"
                + "<EntitySet Name='Orders' EntityType='Self.Orders' Schema='dbo'/><EntitySet Name='Invoice' EntityType='Self.Invoice' Schema='sales'/></EntityContainer>"
                + "<EntityType Name='Customer'><Key><PropertyRef Name='Id'/></Key><Property Name='Id' Type='int' Nullable='false'/><Property Name='Name' Type='nvarchar' MaxLength='50'/></EntityType>"
                + "<EntityType Name='Orders'><Key><PropertyRef Name='Id'/></Key><Property Name='Id' Type='int' Nullable='false'/><Property Name='CustomerId' Type='int'/></EntityType>"
                + "<EntityType Name='Invoice'><Key><PropertyRef Name='Id'/></Key><Property Name='Id' Type='int' Nullable='false'/></EntityType>"
                + "<Association Name='FK_Orders_Customer'><End Role='Customer' Type='Self.Customer' Multiplicity='1'/><End Role='Orders' Type='Self.Orders' Multiplicity='*'/>"
                + "<ReferentialConstraint><Principal Role='Customer'><PropertyRef Name='Id'/></Principal><Dependent Role='Orders'><PropertyRef Name='CustomerId'/></Dependent></ReferentialConstraint></Association>"
                + "</Schema></edmx:StorageModels></edmx:Runtime></edmx:Edmx>");
            var (project, folder) = NewProject();
            var progress = new List<float>();
            // ShowProgressAction collects every progress value the importer reports.
            var importer = new ElleRen.Core.Importing.EntityFramework.EdmxImporter(project) { TargetFolder = folder, ShowProgressAction = progress.Add };

            List<Diagram> diagrams = importer.Import(new[] { path });
            File.Delete(path);

            // The last reported value must be 1, meaning the import has finished.
            Assert.Equal(1f, progress.Last());
            // One diagram is expected per database schema, each in a folder named after the Schema
            // attribute of its entity sets.
            Assert.Equal(new[] { "dbo", "sales" }, diagrams.Select(x => x.GetOwningFolder().Name).OrderBy(x => x));
            Diagram dbo = diagrams.Single(x => x.GetOwningFolder().Name == "dbo");
            // The dbo diagram holds only the entities whose sets name dbo, so Invoice is not on
            // it.
            Assert.Equal(new[] { "Customer", "Orders" }, dbo.AllElements.OfType<ElleRen.Core.DiagramItems.Erd.ConcreteErdEntity>().Select(x => x.Name).OrderBy(x => x));
            // The single association gives exactly one connector on the dbo diagram, and its ends
            // must meet the borders of its entities.
            Assert.True(JoinsItsEnds(Assert.Single(dbo.AllElements.OfType<ConcreteRelation>())));
            var customer = (ElleRen.Core.DiagramItems.Erd.ErdEntity)dbo.AllElements.Single(x => x.Name == "Customer").ModelElement;
            // The column keeps its store type name.
            Assert.Equal("nvarchar", customer.Attributes.Single(x => x.Name == "Name").Type?.Name);
        }

        /// <summary>
        /// A compressed draw.io page is unpacked; a box inside another is placed relative to it and
        /// its HTML label becomes plain text.
        /// </summary>
        [Fact]
        public void CompressedDrawioPageWithNestedBoxIsRead()
        {
            // Cells 0 and 1 are the usual draw.io root and layer. Cell 2 is a box at (100, 50)
            // sized 300 by 200. Cell 3 is an ellipse whose parent is cell 2, at (10, 20), with an
            // escaped HTML bold label.
            string model = "<mxGraphModel><root><mxCell id=\"0\"/><mxCell id=\"1\" parent=\"0\"/>"
                + "<mxCell id=\"2\" value=\"Group\" style=\"rounded=0;\" vertex=\"1\" parent=\"1\"><mxGeometry x=\"100\" y=\"50\" width=\"300\" height=\"200\" as=\"geometry\"/></mxCell>"
                + "<mxCell id=\"3\" value=\"&lt;b&gt;Start&lt;/b&gt;\" style=\"ellipse;\" vertex=\"1\" parent=\"2\"><mxGeometry x=\"10\" y=\"20\" width=\"40\" height=\"40\" as=\"geometry\"/></mxCell>"
                + "</root></mxGraphModel>";
            var packed = new MemoryStream();
            // The packing is URL-escaped text, then UTF-8 bytes, then raw deflate, which the
            // importer has to undo in reverse. leaveOpen is true so the memory stream stays
            // readable once the deflate stream is disposed.
            using (var deflate = new DeflateStream(packed, CompressionMode.Compress, true))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(Uri.EscapeDataString(model));
                deflate.Write(bytes, 0, bytes.Length);
            }
            string path = TempFile(".drawio");
            // ToArray runs after the using block because disposing the deflate stream writes the
            // final compressed block.
            File.WriteAllText(path, "<mxfile><diagram name=\"Page\">" + Convert.ToBase64String(packed.ToArray()) + "</diagram></mxfile>");
            var (project, folder) = NewProject();

            Diagram read = Assert.Single(new DrawioImporter(project, folder).Import(path));
            File.Delete(path);

            var start = read.AllElements.Single(x => x.Name == "Start");
            // The ellipse style is expected to give a start/end symbol.
            Assert.IsType<StartEndSymbol>(start.ModelElement);
            // The child's position is relative to its parent: (100 + 10, 50 + 20) = (110, 70),
            // with its size unchanged.
            Assert.Equal(new RectangleF(110, 70, 40, 40), start.Bounds);
        }

        /// <summary>
        /// A JSON schema gives a class for itself, its definitions and inline objects, with attributes
        /// typed by the schema types and references, arrays with the multiplicity "*", shown on a
        /// JSON schema diagram.
        /// </summary>
        [Fact]
        public void JsonSchemaBecomesClassesWithTypedAttributes()
        {
            string path = TempFile(".json");
            // The title "order" names the root class. "lines" is an array of references to the
            // "line" definition, "address" is an inline object, and "city" has a type list of
            // string or null.
            File.WriteAllText(path, "{ \"title\": \"order\", \"type\": \"object\", \"properties\": {"
                + "\"number\": { \"type\": \"integer\" }, \"lines\": { \"type\": \"array\", \"items\": { \"$ref\": \"#/definitions/line\" } },"
                + "\"address\": { \"type\": \"object\", \"properties\": { \"city\": { \"type\": [\"string\", \"null\"] } } } },"
                + "\"definitions\": { \"line\": { \"type\": \"object\", \"properties\": { \"quantity\": { \"type\": \"number\" } } } } }");
            var (project, folder) = NewProject();
            var importer = new JsonSchemaImporter(project) { TargetFolder = folder };

            importer.Import(new[] { path });
            File.Delete(path);

            var classes = importer.CreatedElements.OfType<UmlClass>().ToDictionary(x => x.Name);
            // Class names come back capitalised from the title, the inline property name and the
            // definition name.
            Assert.Equal(new[] { "Address", "Line", "Order" }, classes.Keys.OrderBy(x => x));
            var lines = classes["Order"].Attributes.Single(x => x.Name == "lines");
            // An array attribute is typed by its item class and gets the multiplicity "*".
            Assert.Equal(("Line", "*"), (lines.Type.Name, lines.Multiplicity));
            Assert.Equal("Address", classes["Order"].Attributes.Single(x => x.Name == "address").Type.Name);
            // The type list ["string", "null"] gives the attribute the type "string".
            Assert.Equal("string", Assert.Single(classes["Address"].Attributes).Type.Name);
            // Exactly one diagram is created, and it is a JSON schema diagram.
            Assert.IsType<UmlJsonSchemaDiagram>(Assert.Single(importer.CreatedDiagrams));
        }

        /// <summary>
        /// An XML schema gives a class for each complex type with its elements and attributes, and
        /// an enumeration for a simple type with values.
        /// </summary>
        [Fact]
        public void XmlSchemaBecomesClassesAndEnumerations()
        {
            string path = TempFile(".xsd");
            // Status is a string restriction with two enumeration values. Order has a sequence of
            // an unbounded string element and a Status element, plus an int attribute.
            File.WriteAllText(path, "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">"
                + "<xs:simpleType name=\"Status\"><xs:restriction base=\"xs:string\"><xs:enumeration value=\"open\"/><xs:enumeration value=\"closed\"/></xs:restriction></xs:simpleType>"
                + "<xs:complexType name=\"Order\"><xs:sequence><xs:element name=\"item\" type=\"xs:string\" maxOccurs=\"unbounded\"/>"
                + "<xs:element name=\"status\" type=\"Status\"/></xs:sequence><xs:attribute name=\"id\" type=\"xs:int\"/></xs:complexType></xs:schema>");
            var (project, folder) = NewProject();
            // AddNewElementsToDiagram is false, so no diagram is expected.
            var importer = new XsdImporter(project) { TargetFolder = folder, AddNewElementsToDiagram = false };

            importer.Import(new[] { path });
            File.Delete(path);

            var status = Assert.Single(importer.CreatedElements.OfType<UmlEnumeration>());
            Assert.Equal(new[] { "open", "closed" }, status.EnumerationItems.Select(x => x.Name));
            var order = Assert.Single(importer.CreatedElements.OfType<UmlClass>());
            // The sequence elements come first, in document order, followed by the XML attributes.
            Assert.Equal(new[] { "item", "status", "id" }, order.Attributes.Select(x => x.Name));
            // The "xs" prefix is dropped from the type name, and maxOccurs "unbounded" becomes
            // "*".
            Assert.Equal(("string", "*"), (order.Attributes[0].Type.Name, order.Attributes[0].Multiplicity));
            Assert.Empty(importer.CreatedDiagrams);
        }

        /// <summary>
        /// A macro saved to a file comes back with its name, its commands and their arguments.
        /// </summary>
        [Fact]
        public void MacroSavedAndLoaded()
        {
            var macro = new MacroProgram { Name = "Rename" };
            // Each action has one argument, a string and a float, so two kinds of argument data
            // are checked after loading.
            macro.Actions.Add(new MacroAction(CommandCatalog.SetName, new[] { new CommandArgument("Order") }));
            macro.Actions.Add(new MacroAction(CommandCatalog.SetX, new[] { new CommandArgument(12.5f) }));
            string path = TempFile(".simm");

            macro.Save(path);
            MacroProgram read = MacroProgram.Load(path);
            // The same file is read a second time as a MacroLink, and only its name is checked.
            var link = MacroLink.Load(path);
            File.Delete(path);

            Assert.Equal("Rename", read.Name);
            Assert.Equal(new[] { CommandCatalog.SetName, CommandCatalog.SetX }, read.Actions.Select(x => x.Command));
            // The argument data must come back in action order.
            Assert.Equal(new object[] { "Order", 12.5f }, read.Actions.Select(x => x.Arguments.Single().Data));
            Assert.Equal("Rename", link.Name);
        }

        /// <summary>
        /// A filter is brought into alternatives of conditions: a negated alternative is spread over
        /// its conditions (NOT (A OR B) AND C is NOT A AND NOT B AND C).
        /// </summary>
        [Fact]
        public void FilterBroughtIntoAlternativesOfConditions()
        {
            var a = new NameFilter("a");
            var b = new NameFilter("b");
            var c = new NameFilter("c");
            // The filter has the form (NOT (a OR b)) AND c.
            Filter filter = new AndFilter(new NotFilter(new OrFilter(a, b)), c);

            // Normalization is needed because a NOT sits over an OR.
            Assert.True(FilterUtil.IsNormalizationNeeded(filter));
            // The normal form is an OR of alternatives; here there is a single one.
            var normal = Assert.IsType<OrFilter>(FilterUtil.GetNormalForm(filter));

            var alternative = Assert.IsType<AndFilter>(Assert.Single(normal.Filters));
            // The first two conditions are NOTs wrapping the original a and b.
            Assert.Equal(new Filter[] { a, b }, alternative.Filters.Take(2).Select(x => Assert.IsType<NotFilter>(x).NestedFilter));
            // c is kept as the same instance, in third place.
            Assert.Same(c, alternative.Filters[2]);
            // Normalizing an already normal result is not needed again.
            Assert.False(FilterUtil.IsNormalizationNeeded(normal));
        }

        /// <summary>
        /// A parent is centred above its sub-nodes, which stand in one row a level lower; from the
        /// perpendicular level on, sub-nodes are listed one below another, shifted aside.
        /// </summary>
        [Fact]
        public void HierarchyLaidOutTopToBottom()
        {
            // Tab depth gives the levels. root.SubNodes[0] is A, A holds B and C, and B holds D
            // and E. The second argument is expected to become B's BranchLabel.
            HierarchyNode root = new HierarchyParser().ParseHierarchy("A\n\tB\n\t\tD\n\t\tE\n\tC", "to B");
            var builder = new HierarchyLayoutBuilder { DefaultWidth = 100, DefaultHeight = 40, LevelOffset = 20, SiblingOffset = 10, PerpendicularBranchFromLevel = 2, PerpendicularBranchOffset = 30 };

            builder.LayoutHierarchyTopToBottom(root, 0, 0);

            HierarchyNode a = root.SubNodes[0], b = a.SubNodes[0], c = a.SubNodes[1];
            Assert.Equal("to B", b.BranchLabel);
            // The expected value 60 is one 40-high row plus the 20 level offset below a top at 0.
            Assert.Equal(60f, b.Bounds.Top);
            Assert.Equal(b.Bounds.Top, c.Bounds.Top);
            // A's horizontal centre is the midpoint of its children's outer edges.
            Assert.Equal((b.Bounds.Left + c.Bounds.Right) / 2, a.Bounds.Left + a.Bounds.Width / 2);
            // D sits 30 to the right of B, the PerpendicularBranchOffset, and its top of 110 is
            // B's bottom (100) plus a 10 gap. E at 160 repeats the 40 height plus the 10 gap.
            Assert.Equal(new RectangleF(b.Bounds.X + 30, 110, 100, 40), b.SubNodes[0].Bounds);
            Assert.Equal(new RectangleF(b.Bounds.X + 30, 160, 100, 40), b.SubNodes[1].Bounds);
        }

        /// <summary>
        /// JSON data gives a class for its objects, named after the file and the properties that
        /// hold them, with attributes typed by the values and the values as defaults on request;
        /// and on request objects of those classes holding the values, on an object diagram.
        /// </summary>
        [Fact]
        public void JsonDataBecomesClasses()
        {
            // The file name starts with "customer-" and six GUID characters, and the class name is
            // expected to start with the capitalised "Customer-".
            string path = Path.Combine(Path.GetTempPath(), "customer-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".json");
            // A one-element array whose object holds a string, an integer and an array of objects
            // with a decimal.
            File.WriteAllText(path, "[{ \"name\": \"Ann\", \"age\": 31, \"orders\": [{ \"total\": 9.5 }] }]");
            var (project, folder) = NewProject();
            var importer = new JsonImporter(project) { TargetFolder = folder, IncludeValuesAsDefaultValues = true, ImportObjects = true };

            importer.Import(new[] { path });
            File.Delete(path);

            var classes = importer.CreatedElements.OfType<UmlClass>().ToList();
            // Exactly two classes are expected: one for the top-level objects and one for the
            // objects inside "orders".
            Assert.Equal(2, classes.Count);
            var customer = classes.Single(x => x.Name.StartsWith("Customer-"));
            // Attributes follow property order, so index 1 is age, typed "integer", with its value
            // as the default.
            Assert.Equal(("integer", "31"), (customer.Attributes[1].Type.Name, customer.Attributes[1].DefaultValue));
            // Index 2 is orders, typed by the class named after the property and marked "*".
            Assert.Equal(("Orders", "*"), (customer.Attributes[2].Type.Name, customer.Attributes[2].Multiplicity));
            Assert.Equal("number", Assert.Single(classes.Single(x => x.Name == "Orders").Attributes).Type.Name);
            var ann = importer.CreatedElements.OfType<UmlObject>().Single(x => x.ClassifierReference == customer);
            // The string value keeps its quotes, the number is bare, and the array is shown as a
            // bracketed reference.
            Assert.Equal(new[] { "\"Ann\"", "31", "[orders2]" }, ann.Attributes.Select(x => x.Value));
            // The object diagram is expected in a folder whose name ends with " Objects".
            Assert.IsType<UmlObjectDiagram>(importer.CreatedDiagrams.Single(x => x.Folder.Name.EndsWith(" Objects")));
        }

        /// <summary>
        /// The schemas of an OpenAPI description become classes in a folder named after the API.
        /// </summary>
        [Fact]
        public void OpenApiSchemasBecomeClasses()
        {
            string path = TempFile(".json");
            // The info title names the API; Pet refers to Tag through $ref, and Tag has a string
            // property.
            File.WriteAllText(path, "{ \"openapi\": \"3.0.0\", \"info\": { \"title\": \"Shop API\" }, \"components\": { \"schemas\": {"
                + "\"Pet\": { \"type\": \"object\", \"properties\": { \"tag\": { \"$ref\": \"#/components/schemas/Tag\" } } },"
                + "\"Tag\": { \"type\": \"object\", \"properties\": { \"label\": { \"type\": \"string\" } } } } } }");
            var (project, folder) = NewProject();
            var importer = new OpenApiImporter(project) { TargetFolder = folder };

            importer.Import(new[] { path });
            File.Delete(path);

            // The target folder gets exactly one nested folder, named after the info title.
            Assert.Equal("Shop API", Assert.Single(folder.NestedFolders).Name);
            var pet = importer.CreatedElements.OfType<UmlClass>().Single(x => x.Name == "Pet");
            // The $ref is resolved to the Tag class as the attribute's type.
            Assert.Equal("Tag", Assert.Single(pet.Attributes).Type.Name);
        }

        /// <summary>
        /// A web service description gives the classes of its types and an interface class with
        /// the operations of its port type.
        /// </summary>
        [Fact]
        public void WsdlGivesTypesAndServiceOperations()
        {
            string path = TempFile(".wsdl");
            // The types section holds an element "quote" with an anonymous complex type. The port
            // type "StockPort" has two operations.
            File.WriteAllText(path, "<definitions name=\"Stock\" xmlns=\"http://schemas.xmlsoap.org/wsdl/\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">"
                + "<types><xs:schema><xs:element name=\"quote\"><xs:complexType><xs:sequence><xs:element name=\"price\" type=\"xs:float\"/></xs:sequence></xs:complexType></xs:element></xs:schema></types>"
                + "<portType name=\"StockPort\"><operation name=\"GetQuote\"/><operation name=\"GetHistory\"/></portType></definitions>");
            var (project, folder) = NewProject();
            var importer = new WsdlImporter(project) { TargetFolder = folder };

            importer.Import(new[] { path });
            File.Delete(path);

            var classes = importer.CreatedElements.OfType<UmlClass>().ToDictionary(x => x.Name);
            // The class is named after the element, capitalised.
            Assert.Equal("price", Assert.Single(classes["Quote"].Attributes).Name);
            // Operations come back in document order.
            Assert.Equal(new[] { "GetQuote", "GetHistory" }, classes["StockPort"].Operations.Select(x => x.Name));
            // The definitions name gives the single nested folder.
            Assert.Equal("Stock", Assert.Single(folder.NestedFolders).Name);
        }

        /// <summary>
        /// The project hierarchy diagram shows a package for each folder, joined to its parent's.
        /// </summary>
        [Fact]
        public void ProjectHierarchyDiagramShowsFoldersAsPackages()
        {
            var (project, folder) = NewProject();
            // Billing is nested under the Main folder.
            folder.AddNestedFolder(new Folder(project) { Name = "Billing" });

            Diagram diagram = new PackageDiagramGenerator(project, folder).Generate();

            // Every element that is not a relation is a package, listed parent first.
            var packages = diagram.AllElements.Where(x => !(x is ConcreteRelation)).Select(x => x.Name);
            Assert.Equal(new[] { "Main", "Billing" }, packages);
            var containment = Assert.Single(diagram.AllElements.OfType<ConcreteRelation>());
            // The single relation runs from the parent's package to the child's.
            Assert.Equal(("Main", "Billing"), (containment.FromItem.Name, containment.ToItem.Name));
        }
    }
}
