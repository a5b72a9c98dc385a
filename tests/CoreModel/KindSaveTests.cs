/*
 * Drives a main form set up with a class diagram, places elements through RibbonCommandTest.Place,
 * and changes their properties with commands executed on the form's project. It then saves and
 * reopens the project and mostly finds each element again by kind and name. Every assertion runs
 * on the read diagram, so a value passes only if the writer stored it and the reader put it back.
 */
using System;
using System.Linq;
using ElleRen;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Bpmn;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.Commands.ErdChen;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.DiagramItems.ErdIDEF1X;
using ElleRen.Core.Projecting;
using Tests.Program;
using Xunit;

namespace Tests.CoreModel
{
    /// <summary>
    /// Element kinds whose properties the program's own commands set (from properties pages, ribbon
    /// entries and context commands), kept when the project is saved and opened again.
    /// </summary>
    public class KindSaveTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own form, because xUnit creates a new instance of the class per test;
        /// Dispose releases the form after the test.
        /// </summary>
        private readonly MainForm mainForm = RibbonCommandTest.NewClassDiagram();

        private Project Project => mainForm.Project;

        public void Dispose() => mainForm.Dispose();

        /// <summary>
        /// Returns the element as its own concrete type, so tests can reach the typed ModelElement
        /// and use the shape as a connector end.
        /// </summary>
        private T Place<T>(T element) where T : IConcreteDiagramElement => RibbonCommandTest.Place(mainForm, element);

        /// <summary>
        /// Single with the name fails when no element, or more than one element, of the kind
        /// carries that name. A duplicate written by the save would therefore be caught.
        /// </summary>
        private T Read<T>(Diagram read, string name) where T : IModelElement
        {
            return read.AllElements.Select(x => x.ModelElement).OfType<T>().Single(x => x.Name == name);
        }

        [Fact]
        public void ChenAndIdef1xTypesAndFlagsThatTheCommandsSetAreKept()
        {
            var order = Place(new ConcreteErdChenEntity(new ErdChenEntity(Project, "Order")));
            var line = Place(new ConcreteErdChenEntity(new ErdChenEntity(Project, "Line")));
            var key = Place(new ConcreteErdChenAttribute(new ErdChenAttribute(Project, "Id")));
            // The relationship runs from Order to Line and the participation back from Line to
            // Order, both between placed entities.
            var has = Place(new ConcreteErdChenRelationship(new ErdChenRelationship(Project, "has")) { FromItem = order, ToItem = line });
            var takes = Place(new ConcreteErdChenParticipation(new ErdChenParticipation(Project, "takes")) { FromItem = line, ToItem = order });
            var item = Place(new ConcreteIdef1xEntity(new Idef1xEntity(Project, "Item")));
            var owns = Place(new ConcreteIdef1xRelationship(new Idef1xRelationship(Project, "owns")) { FromItem = order, ToItem = item });
            var kind = Place(new ConcreteIdef1xCategoryDiscriminator(new Idef1xCategoryDiscriminator(Project, "Kind")));
            // The commands take model elements. Only the entity named Line is changed, so Order
            // can show that the type was not applied to both.
            Project.Execute(new SetErdChenEntityTypeCommand(line.ModelElement, ErdChenEntityType.Weak));
            Project.Execute(new SetErdChenAttributeTypeCommand(key.ModelElement, ErdChenAttributeType.Key));
            Project.Execute(new SetErdChenRelationshipTypeCommand(has.ModelElement, ErdChenRelationshipType.AssociativeEntity));
            Project.Execute(new SetErdChenParticipationTypeCommand(takes.ModelElement, ErdChenParticipationType.Total));
            Project.Execute(new SetErdChenParticipationMultiplicityCommand(takes.ModelElement, "N"));
            // Each switch command runs once and every flag is expected to be true afterwards, so a
            // single switch must turn it on.
            Project.Execute(new SwitchDependantEntityCommand(item.ModelElement));
            Project.Execute(new SwitchIdentifyingRelationshipCommand(owns.ModelElement));
            Project.Execute(new SwitchCategoryDiscriminatorCompleteCommand(kind.ModelElement));

            Diagram read = RibbonCommandTest.SavedAndOpened(Project);

            // Order never received a command: it must come back with the standard type while Line
            // is weak.
            Assert.Equal(ErdChenEntityType.Standard, Read<ErdChenEntity>(read, "Order").EntityType);
            Assert.Equal(ErdChenEntityType.Weak, Read<ErdChenEntity>(read, "Line").EntityType);
            Assert.Equal(ErdChenAttributeType.Key, Read<ErdChenAttribute>(read, "Id").AttributeType);
            Assert.Equal(ErdChenRelationshipType.AssociativeEntity, Read<ErdChenRelationship>(read, "has").RelationshipType);
            Assert.Equal(ErdChenParticipationType.Total, Read<ErdChenParticipation>(read, "takes").ParticipationType);
            Assert.Equal("N", Read<ErdChenParticipation>(read, "takes").Multiplicity);
            Assert.True(Read<Idef1xEntity>(read, "Item").IsDependant);
            Assert.True(Read<Idef1xRelationship>(read, "owns").IsIdentifying);
            Assert.True(Read<Idef1xCategoryDiscriminator>(read, "Kind").IsComplete);
        }

        /// <summary>
        /// The values that the BPMN properties pages set, the references to other elements among them
        /// (found again by id), a task's loop, and a transaction's method beside what every sub-process keeps.
        /// </summary>
        [Fact]
        public void BpmnDataTaskAndTransactionPropertiesAndReferencesAreKept()
        {
            var paid = Place(new ConcreteBpmnDataState(new BpmnDataState(Project, "Paid")));
            var invoice = Place(new ConcreteBpmnDataObject(new BpmnDataObject(Project, "Invoice")));
            var copy = Place(new ConcreteBpmnDataObjectReference(new BpmnDataObjectReference(Project, "Copy")));
            var archive = Place(new ConcreteBpmnDataStore(new BpmnDataStore(Project, "Archive")));
            var order = Place(new ConcreteBpmnMessage(new BpmnMessage(Project, "Order")));
            var receive = Place(new ConcreteBpmnTask(new BpmnTask(Project, "Receive")));
            var pay = Place(new ConcreteBpmnTransaction(new BpmnTransaction(Project, "Pay")));
            // Collection flag, data state link and reference link. The last two point at other
            // placed elements and must be found again after reading.
            Project.Execute(new SetCollectionCommand(invoice.ModelElement, true));
            Project.Execute(new SetDataStateCommand(invoice.ModelElement, paid.ModelElement));
            Project.Execute(new SetDataObjectReferenceCommand(copy.ModelElement, invoice.ModelElement));
            // Capacity 40 with the second argument false; after reading, the store must not be
            // unlimited and must hold 40.
            Project.Execute(new SetDataStoreCapacityCommand(archive.ModelElement, 40, false));
            Project.Execute(new SetTaskMessageCommand(receive.ModelElement, order.ModelElement));
            // The loop object is built with its task. Condition, maximum and test-before must all
            // come back, and the read loop must still be a standard loop.
            Project.Execute(new SetLoopCharacteristicsCommand(receive.ModelElement, new BpmnStandardLoopCharacteristics(receive.ModelElement) { LoopCondition = "more", LoopMaximum = 3, TestBefore = true }));
            Project.Execute(new SetTransactionMethodCommand((BpmnTransaction)pay.ModelElement, "https://example.org/undo", TransactionMethod.Compensate));
            // Start quantity is an activity property; the transaction must keep it beside its own
            // method and method address.
            Project.Execute(new SetActivityStartQuantityCommand(pay.ModelElement, 2));

            Diagram read = RibbonCommandTest.SavedAndOpened(Project);

            BpmnDataObject readInvoice = Read<BpmnDataObject>(read, "Invoice");
            Assert.True(readInvoice.IsCollection);
            Assert.Same(Read<BpmnDataState>(read, "Paid"), readInvoice.State);
            Assert.Same(readInvoice, Read<BpmnDataObjectReference>(read, "Copy").Reference);
            BpmnDataStore readArchive = Read<BpmnDataStore>(read, "Archive");
            Assert.False(readArchive.IsUnlimited);
            Assert.Equal(40, readArchive.Capacity);
            BpmnTask readReceive = Read<BpmnTask>(read, "Receive");
            Assert.Same(Read<BpmnMessage>(read, "Order"), readReceive.Message);
            // IsType both checks the class and returns the typed loop for the tuple comparison.
            var loop = Assert.IsType<BpmnStandardLoopCharacteristics>(readReceive.LoopCharacteristics);
            Assert.Equal(("more", 3, true), (loop.LoopCondition, loop.LoopMaximum, loop.TestBefore));
            BpmnTransaction readPay = Read<BpmnTransaction>(read, "Pay");
            Assert.Equal(TransactionMethod.Compensate, readPay.Method);
            Assert.Equal("https://example.org/undo", readPay.MethodUrl);
            Assert.Equal(2, readPay.StartQuantity);
        }

        [Fact]
        public void TheOrientationThatASubLaneTakesFromItsVerticalPoolIsKept()
        {
            // Only the pool is made vertical. The lane added by AddSubLaneCommand is never set,
            // yet the read lane must be vertical.
            var shop = Place(new ConcreteBpmnPool(new BpmnPool(Project, "Shop")) { IsVertical = true });
            Project.Execute(new AddSubLaneCommand(shop, mainForm.ApplicationProcessor.ContextDiagram, null));

            Assert.True(Assert.Single(RibbonCommandTest.SavedAndOpened(Project).AllElements.OfType<ConcreteBpmnLane>()).IsVertical);
        }
    }
}
