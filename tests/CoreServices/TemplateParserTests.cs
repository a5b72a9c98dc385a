/*
 * Checks that TemplateParser returns one entry per script line and collects the user settings into
 * a tree. Optional blocks hold the settings declared inside them, and when the same setting name
 * appears twice, the first declaration is kept.
 */
using ElleRen.Core.Generation.TemplateEvaluating.Parsing;
using Xunit;

namespace Tests.CoreServices
{
    public class TemplateParserTests
    {
        [Fact]
        public void GathersTheSettingsOfADocumentationTemplateIntoATree()
        {
            var script = "Title = UserInput:Text(\"Document title\", \"Model\")\n"
                + "Optional:Details(\"Element details\") // asked first\n"
                + "  Depth = UserInput:Number(\"Depth\", 2)\n"
                + "  ForEach(Element):Model.Elements\n"
                + "  EndFor\n"
                + "EndOptional // details\n"
                + "Title = UserInput:Text(\"Again\")\n"
                + "Toc = UserInput:YesNo(\"Table of contents\")\n";
            var parser = new TemplateParser(script);

            var lines = parser.Parse();

            // Eight lines go in and eight come out, including the ForEach, EndFor and EndOptional
            // lines and the lines with trailing comments.
            Assert.Equal(8, lines.Count);
            var settings = parser.UserInputCommands;
            // Depth is missing here because it is nested under Details. The second Title is
            // dropped, since settings[0] below still holds the first Title's parameters.
            Assert.Equal(new[] { "Title", "Details", "Toc" }, settings.Select(s => s.Name));
            var title = (UserInputCommand)settings[0];
            // Parameters keep their quotes, so they are raw text from the script and not unquoted
            // strings.
            Assert.Equal(("Text", "\"Document title\"", "\"Model\""), (title.SettingType, title.Parameters[0], title.Parameters[1]));
            var details = (OptionalCommand)settings[1];
            Assert.Equal("\"Element details\"", details.Parameters.Single());
            var depth = (UserInputCommand)details.NestedCommands.Single();
            Assert.Equal(("Depth", "2"), (depth.Name, depth.Parameters[1]));
            Assert.True(((UserInputCommand)settings[2]).IsYesNoChoice());
        }
    }
}
