using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.Documentation.TemplateElements;
using ElleRen.Core.Projecting;
using GarreTix.Common.TextRendering;
using Xunit;

namespace Tests.CoreServices
{
    public class DocumentationGenerationTests
    {
        /// <summary>
        /// A documentation template's elements are replaced by what their commands write for the
        /// project, the template's own text staying around them.
        /// </summary>
        [Fact]
        public void TemplateElementsAreReplacedByWhatTheyWriteForTheProject()
        {
            var project = new Project("Shop");
            project.AddElement(new UmlClass(project, "Order"));
            project.AddElement(new UmlClass(project, "OrderLine"));
            var text = new FormattedText("Project ");
            text.AppendObject(new TemplateInlineElement(new TemplateElement("Project.Name")));
            text.AppendText(", classes: ", text.DefaultStyle);
            text.AppendObject(new TemplateInlineElement(new TemplateElement(
                "<%==SIM:ForEach: Project.Elements==%><%==SIM:Element.Name==%>;<%==SIM:EndFor==%>")));
            var template = new SimDocument("Overview", text) { IsTemplate = true };

            SimDocument document = new DocumentationGenerator(template, project).GenerateDocument();

            Assert.Equal("Project Shop, classes: Order;OrderLine;", document.Text.Text);
            Assert.Equal("Overview", document.GeneratedByTemplateName);
        }
    

        /// <summary>
        /// A loop and a conditional block, marked around a piece of the template as the template
        /// editor inserts them, write that piece for each item and where the condition holds.
        /// </summary>
        [Fact]
        public void BlocksRepeatAndChooseTheirPieceOfTheTemplate()
        {
            var project = new Project("Shop");
            project.AddElement(new UmlClass(project, "Order"));
            project.AddElement(new UmlClass(project, "OrderLine"));
            var text = new FormattedText("Classes: ");
            void Mark(string command, TextPartType type) =>
                text.AppendObject(new TemplateInlineElement(new TemplateElement(command)), command, type);
            Mark("ForEach:Project.Elements", TextPartType.MarkedStart);
            Mark("Element.Name", TextPartType.Marked);
            text.AppendText("; ", text.DefaultStyle);
            Mark("EndFor", TextPartType.MarkedEnd);
            Mark("If:Project.Name == \"Shop\"", TextPartType.MarkedStart);
            text.AppendText("(shop)", text.DefaultStyle);
            Mark("EndIf", TextPartType.MarkedEnd);
            Mark("IfNot:Project.Name == \"Shop\"", TextPartType.MarkedStart);
            text.AppendText("(other)", text.DefaultStyle);
            Mark("EndIf", TextPartType.MarkedEnd);

            SimDocument document = new DocumentationGenerator(new SimDocument("Overview", text) { IsTemplate = true }, project).GenerateDocument();

            Assert.Equal("Classes: Order; OrderLine; (shop)", document.Text.Text);
        }

        /// <summary>
        /// A loop over the project's elements asking each for the class's attributes and operations,
        /// as the template editor inserts them, writes the classes with their members; a relation
        /// among the elements, having none, writes nothing for them.
        /// </summary>
        [Fact]
        public void ClassPartsAskedOfAnElementWithoutThemGiveNothing()
        {
            var project = new Project("Shop");
            var order = new UmlClass(project, "Order");
            order.AddAttribute(new ElleRen.Core.DiagramItems.Fields.AttributeField("number"));
            order.AddOperation(new ElleRen.Core.DiagramItems.Fields.OperationField("Close"));
            var special = new UmlClass(project, "RushOrder");
            project.AddElement(order);
            project.AddElement(new UmlGeneralization(project, "") { FromItem = special, ToItem = order });
            project.AddElement(special);
            var text = new FormattedText("");
            void Mark(string command, TextPartType type) =>
                text.AppendObject(new TemplateInlineElement(new TemplateElement(command)), command, type);
            Mark("ForEach:Project.Elements", TextPartType.MarkedStart);
            Mark("Element.Name", TextPartType.Marked);
            text.AppendText("(", text.DefaultStyle);
            Mark("Element.Attributes", TextPartType.Marked);
            text.AppendText("|", text.DefaultStyle);
            Mark("Element.Operations", TextPartType.Marked);
            text.AppendText(") ", text.DefaultStyle);
            Mark("EndFor", TextPartType.MarkedEnd);

            SimDocument document = new DocumentationGenerator(new SimDocument("Classes", text) { IsTemplate = true }, project).GenerateDocument();

            Assert.Equal("Order(number|+ Close()) (|) RushOrder(|) ", document.Text.Text);
        }
    }
}
