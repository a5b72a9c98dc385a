/*
 * Builds the prompt for the UML class diagram strategy and checks that it names the diagram type,
 * the class's field types and a connector, and ends with the user's description.
 */
using System.Linq;
using ElleRen.Core.AI;
using ElleRen.Core.AI.DiagramCreationStrategies;
using Xunit;

namespace Tests.CoreServices
{
    public class DiagramGenerationPromptTests
    {
        [Fact]
        public void ThePromptOfAClassDiagramNamesItsElementFieldAndConnectorTypes()
        {
            // Single fails unless exactly one strategy has this type id.
            var strategy = DiagramStrategy.GetAllStrategies().Single(x => x.DiagramTypeId == "uml-class");

            var prompt = new DiagramGenerationPromptGenerator(strategy).GeneratePrompt("An order has lines.");

            Assert.Contains("The type of requested diagram is: UML class diagram", prompt);
            Assert.Contains(" - class" + System.Environment.NewLine + "-- supported field types:attribute, operation, ", prompt);
            Assert.Contains(" - generalization", prompt);
            Assert.EndsWith("An order has lines." + System.Environment.NewLine, prompt);
        }
    }
}
