/*
 * Tests that turn parsed C# source into UML and ER model elements, apply mapping rules from one
 * class to another, save and reload a mapping definition, and merge a compared imported class into
 * an existing one. Each test builds its own Project and inputs. Model changes go through
 * project.Execute, so project.Undo can reverse the last executed command and the tests can check
 * the state both before and after it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mapping;
using ElleRen.Core.Comparison;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Mapping;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.SourceCodeParsing.Definitions;
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration;
using Xunit;

namespace Tests.CoreServices
{
    public class MappingAndImportTests
    {
        [Fact]
        public void ParsedClassesBecomeUmlClassesWithTheirMembersBasesAndCodePositions()
        {
            // Cart derives from Item, has a field initialised to 1 and a method with one
            // parameter. The "\n" line ends keep the character offsets that SourceCodePosition is
            // later compared against easy to predict.
            var source = "namespace Shop\n{\n    public class Item { }\n    public class Cart : Item\n    {\n"
                + "        private int count = 1;\n        public string Add(string item) { return item; }\n    }\n}\n";
            var project = new Project("Temp");
            // The parser is built with the C# language definition, and ParsedFile pairs the file
            // name with the parse result.
            var file = new ParsedFile("Cart.cs", new Parser(new CSharpDefinition()).Parse(source));

            // Generate is called for its effect only: the results are read back through
            // GetNamespacesWithElements, keyed by namespace name, so "Shop" must match the
            // namespace in the source.
            var generator = new UmlObjectStructureGenerator("CSharp", project, null, new List<ParsedFile> { file });
            generator.Generate();

            var shop = generator.GetNamespacesWithElements()["Shop"];
            var cart = shop.OfType<UmlClass>().Single(x => x.Name == "Cart");
            // Exactly one generalization is expected, with the class as its FromItem and the base
            // class, compared by name, as its ToItem.
            var generalization = shop.OfType<UmlGeneralization>().Single();
            Assert.Equal((cart, "Item"), (generalization.FromItem, generalization.ToItem.Name));
            var count = cart.Attributes.Single();
            // DefaultValue holds the initialiser text "1", not a number.
            Assert.Equal(("count", "1", "int"), (count.Name, count.DefaultValue, count.Type.Name));
            Assert.Equal(new[] { "item" }, cart.Operations.Single(x => x.Name == "Add").Parameters.Select(x => x.Name));
            // The tag is the zero-based character offset of the declaration's first character,
            // including its modifier, written as a decimal string.
            Assert.Equal(source.IndexOf("public class Cart").ToString(), cart.GetTaggedValueText("SourceCodePosition"));
            Assert.Equal(source.IndexOf("private int count").ToString(), count.GetTaggedValueText("SourceCodePosition"));
        }

        [Fact]
        public void ParsedClassesBecomeEntitiesWithKeysNullableColumnsAndRelations()
        {
            // Customer has an Id property; Order has a plain int field, an int? field and a
            // property typed by the other class.
            var source = "class Customer { public int Id { get; set; } }\nclass Order { public int OrderId; public int? Quantity; public Customer Buyer { get; set; } }\n";
            var file = new ParsedFile("Order.cs", new Parser(new CSharpDefinition()).Parse(source));
            // Here the elements are taken from Generate's return value, unlike the UML test, which
            // reads them from the generator afterwards.
            IObjectStructureGenerator generator = new ErdObjectStructureGenerator("CSharp", new Project("Temp"), null, new List<ParsedFile> { file });

            var elements = generator.Generate();

            var order = elements.OfType<ErdEntity>().Single(x => x.Name == "Order");
            // The ternary checks the key first, so an attribute that was both key and nullable
            // would show as "key". Buyer is expected to stay an attribute even though it also
            // yields the relation below.
            Assert.Equal(new[] { "OrderId key", "Quantity null", "Buyer " },
                order.Attributes.Select(x => x.Name + " " + (x.IsPrimaryKey ? "key" : x.IsNullable ? "null" : "")));
            // The class holding the reference is the relation's FromItem and the referenced class
            // is its ToItem.
            var relation = elements.OfType<ErdRelation>().Single();
            Assert.Equal(("Order", "Customer"), (relation.FromItem.Name, relation.ToItem.Name));
        }

        [Fact]
        public void ApplyingMappingRulesRenamesTheMappedFieldsSkipsIgnoredRulesAndUndoes()
        {
            var project = new Project("Shop");
            // The source class uses snake_case names so that the PascalCase transformation has
            // something to change.
            var order = new UmlClass(project, "Order");
            order.AddAttribute(new AttributeField("order_date"));
            order.AddAttribute(new AttributeField("internal_note"));
            // The target fields start with the names "a" and "b", so a rename and a skipped rename
            // are both easy to see.
            var dto = new UmlClass(project, "OrderDto");
            var date = new AttributeField("a");
            var note = new AttributeField("b");
            dto.AddAttribute(date);
            dto.AddAttribute(note);
            var mapping = new MappingDefinition(project);
            // Adding the source element creates the rules. The test relies on one rule per
            // attribute, in attribute order, so rules[0] belongs to order_date and rules[1] to
            // internal_note. ToList takes a snapshot that the later commands index into.
            project.Execute(new AddFromElementToMappingCommand(mapping, order));
            var rules = mapping.Rules.ToList();
            project.Execute(new SetMapToElementCommand(mapping, rules, dto));
            // Take(1) and Skip(1) split the snapshot, so each target field gets exactly one rule.
            project.Execute(new SetMapToFieldCommand(mapping, rules.Take(1), date));
            project.Execute(new SetMapToFieldCommand(mapping, rules.Skip(1), note));
            // Both rules get PascalCase, so order_date would become OrderDate when applied.
            project.Execute(new SetRuleNameModificationCommand(mapping, rules, NameTransformationType.PascalCase));
            // Only the second rule is marked Ignored, which is why "b" keeps its name after
            // applying.
            project.Execute(new SetRuleMappingStatusCommand(mapping, rules.Skip(1), MappingStatus.Ignored));

            // The apply step is a single command run through Execute, so one Undo reverses all of
            // it.
            project.Execute(mapping.GetCommandForApplyingMappingRules(null));

            Assert.Equal(("OrderDate", "b"), (date.Name, note.Name));
            // Applying marks the rule it used as Mapped and leaves the ignored rule unchanged.
            Assert.Equal(new[] { MappingStatus.Mapped, MappingStatus.Ignored }, rules.Select(x => x.MappingStatus).ToArray());
            // Only the apply command is undone. The first field gets its old name back and
            // rules[0] returns to Unresolved, its status before applying; the earlier commands
            // stay in force.
            project.Undo();
            Assert.Equal(("a", MappingStatus.Unresolved), (date.Name, rules[0].MappingStatus));
        }

        [Fact]
        public void AMappingDefinitionIsSavedWithItsFolderAndReadBackWithItsRules()
        {
            var project = new Project("Shop");
            var folder = new Folder(project) { Name = "Orders" };
            // The folder is added directly, while the diagram, element and mapping are added
            // through commands.
            project.AddFolder(folder);
            var diagram = new UmlClassDiagram(folder) { Name = "Main" };
            project.Execute(new AddNewDiagramCommand(folder, diagram, false));
            var order = new UmlClass(project, "Order");
            order.AddAttribute(new AttributeField("total"));
            // The model class is placed on the diagram through a concrete wrapper, so the diagram
            // has something the mapping's FromDiagram can point to.
            project.Execute(new CreateCommand(new ConcreteUmlClass(order), diagram, ElementProjectVisibility.Project));
            // FromDiagram is a reference to the diagram, which the reader has to resolve back; the
            // test checks this by the name "Main".
            var mapping = new MappingDefinition(project, "Orders to DTO") { FromDiagram = diagram };
            project.Execute(new AddMappingDefinitionCommand(folder, mapping));
            project.Execute(new AddFromElementToMappingCommand(mapping, order));
            // The status is set to a value other than the starting one, so the test can tell
            // whether it survives saving.
            project.Execute(new SetRuleMappingStatusCommand(mapping, mapping.Rules, MappingStatus.Ignored));

            // A GUID in the file name keeps concurrent test runs from writing to the same file.
            string path = Path.Combine(Path.GetTempPath(), "project-" + System.Guid.NewGuid() + ".simp");
            new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(path);
            Project read = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load();
            // The file is deleted before the assertions, so a failing assertion does not leave it
            // behind.
            File.Delete(path);

            // The read project must hold exactly one folder with exactly one mapping definition.
            var readMapping = Assert.Single(Assert.Single(read.Folders).MappingDefinitions);
            Assert.Equal(("Orders to DTO", "Main"), (readMapping.Name, readMapping.FromDiagram?.Name));
            var rule = Assert.Single(readMapping.Rules);
            Assert.Equal(("Order", "total", MappingStatus.Ignored), (rule.FromElement?.Name, rule.FromField?.Name, rule.MappingStatus));
            // The mapping keeps its Uid through saving, so looking up the original Uid in the read
            // project returns the read instance.
            Assert.Same(readMapping, read.GetItemById(mapping.Uid));
        }

        [Fact]
        public void AComparedImportedElementChangesTheExistingOneAndUndoRestoresIt()
        {
            var project = new Project("Shop");
            // The existing class has total typed int and an attribute "removed"; the imported one,
            // in a separate project, has total typed decimal and "added". Both take their types
            // from the existing project's TypeManager.
            var existing = new UmlClass(project, "Order");
            existing.AddAttribute(new AttributeField("total") { Type = project.TypeManager.GetTypeByName("int", true) });
            existing.AddAttribute(new AttributeField("removed"));
            var imported = new UmlClass(new Project("Temp"), "Order");
            imported.AddAttribute(new AttributeField("total") { Type = project.TypeManager.GetTypeByName("decimal", true) });
            imported.AddAttribute(new AttributeField("added"));
            var comparer = new ModelElementComparer(existing, imported, ComparisonMethod.ExcludingOtherElementProperties);
            // CreationDate counts as equal for every pair, so a difference in it alone is not
            // reported. Every other pair returns null from the override.
            comparer.OverrideCompareFunc = (left, right) => left.Name == "CreationDate" ? ComparisonResultType.Equal : null;

            var result = comparer.Compare();
            // Applying the comparison result through Execute makes the merge undoable as one step.
            project.Execute(new ChangeElementCommand(existing, result));

            Assert.Equal(ComparisonResultType.Different, result.OverallResult);
            // After the change, the existing class matches the imported one: total is retyped,
            // "removed" is gone and "added" is appended. An untyped attribute shows an empty type,
            // because Type?.Name gives null and concatenating null adds nothing.
            Assert.Equal(new[] { "total decimal", "added " }, existing.Attributes.Select(x => x.Name + " " + x.Type?.Name));
            project.Undo();
            // A single Undo restores both the attribute list and the old type of total.
            Assert.Equal(new[] { "total int", "removed " }, existing.Attributes.Select(x => x.Name + " " + x.Type?.Name));
        }
    }
}
