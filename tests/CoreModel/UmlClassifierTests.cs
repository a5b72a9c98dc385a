/*
 * Checks two parts of the classifier model. The first builds a class with an attribute, an
 * operation and a private reception, plus an enumeration with an operation, places both on a
 * diagram, saves the project, reads it back and compares the members by name. The second edits a
 * SysML constraint block's constraints compartment through ChangeRulesCommand and checks the
 * resulting order, that the edited constraint is the same object, and that undo restores the old
 * list.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using Xunit;

namespace Tests.CoreModel
{
    public class UmlClassifierTests
    {
        /// <summary>
        /// The members that the classifiers keep in their shared base (a class's and an enumeration's
        /// attributes and operations) and a class's signal receptions are written to the project file
        /// and read back with it.
        /// </summary>
        [Fact]
        public void ClassifierMembersAndReceptionsAreSavedAndOpened()
        {
            var project = new Project("Shop");
            var folder = new Folder(project) { Name = "Orders" };
            project.AddFolder(folder);
            var diagram = new UmlClassDiagram(folder) { Name = "Main" };
            project.Execute(new AddNewDiagramCommand(folder, diagram, false));

            var order = new UmlClass(project, "Order");
            order.AddAttribute(new AttributeField("number"));
            order.AddOperation(new OperationField("Total"));
            // The reception is made private so that the round trip also checks that visibility is
            // kept, not only the name.
            order.AddReception(new ReceptionField(new UmlReception(project, "Cancel")) { Visibility = ElleRen.Types.VisibilityTypes.Private });
            var status = new UmlEnumeration(project, "Status");
            status.AddOperation(new OperationField("IsFinal"));
            project.Execute(new CreateCommand(new ConcreteUmlClass(order) { Bounds = new RectangleF(10, 10, 120, 80) }, diagram, ElementProjectVisibility.Project));
            project.Execute(new CreateCommand(new ConcreteUmlEnumeration(status) { Bounds = new RectangleF(200, 10, 120, 80) }, diagram, ElementProjectVisibility.Project));

            string path = Path.Combine(Path.GetTempPath(), "classifiers-" + System.Guid.NewGuid() + ".simp");
            new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(path);
            Project read = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load();
            File.Delete(path);

            // The read elements are keyed by model element name. This needs the names to be
            // unique, which "Order" and "Status" are.
            var elements = read.Folders.Single().Diagrams.Single().AllElements.Select(x => x.ModelElement).ToDictionary(x => x.Name);
            var readOrder = Assert.IsType<UmlClass>(elements["Order"]);
            Assert.Equal("number", Assert.Single(readOrder.Attributes).Name);
            Assert.Equal("Total", Assert.Single(readOrder.Operations).Name);
            var reception = Assert.Single(readOrder.Receptions);
            Assert.Equal("Cancel", reception.Name);
            // Visibility is compared by its Name, not by reference.
            Assert.Equal(ElleRen.Types.VisibilityTypes.Private.Name, reception.Visibility.Name);
            Assert.Equal("IsFinal", Assert.Single(Assert.IsType<UmlEnumeration>(elements["Status"]).Operations).Name);
        }

        /// <summary>
        /// The properties dialog's constraints page saves a constraints compartment through the rules
        /// command: an edited constraint keeps its identity, a new one becomes a constraint, and undo
        /// brings the old list back.
        /// </summary>
        [Fact]
        public void ConstraintsCompartmentIsEditedAsRules()
        {
            var project = new Project("Physics");
            var block = new SysMLConstraintBlock(project, "Newton");
            // Single requires the block to have exactly one constraints compartment.
            var compartment = block.Compartments.OfType<IConstraintsCompartment>().Single();
            var force = new ConstraintField("force", "F = m * a");
            compartment.AddConstraint(force);

            // The rule is built from the existing field, so the command can tie the edit back to
            // it. Only the constraint text changes.
            var edited = new RuleField(force) { Constraint = "F = m * g" };
            var added = new RuleField("mass", "m > 0");
            // Each key is the edited rule and its value is the field it came from. A null value
            // marks a new rule. Here the edited rule comes first, and the assertions below expect
            // that order.
            project.Execute(new ChangeRulesCommand(compartment, new System.Collections.Generic.Dictionary<RuleField, RuleField> { { edited, force }, { added, null } }));

            Assert.Equal(new[] { "F = m * g", "m > 0" }, compartment.Constraints.Select(x => x.Constraint));
            // The edit changes the existing field rather than replacing it.
            Assert.Same(force, compartment.Constraints[0]);
            project.Undo();
            // After undo only the original field is left, with its old text "F = m * a".
            Assert.Equal("F = m * a", Assert.Single(compartment.Constraints).Constraint);
        }
    }
}
