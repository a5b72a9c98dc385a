/*
 * Runs the C# definition of the parser over small sources and walks the resulting tree of parts.
 * Each part has a UnitType and is queried by sub-part type: GetSubText for a name, GetSubPart for
 * one child, and GetSubParts for the children of a body such as NamespaceBody or ClassBody.
 */
using ElleRen.Core.SourceCodeParsing.Definitions;
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using Xunit;

namespace Tests.CoreServices
{
    public class SourceCodeParsingTests
    {
        [Fact]
        public void ReadsTheClassesOfACSharpFileWithTheirMembers()
        {
            // The sample mixes a using line, a doc comment, a field with an initializer and a
            // trailing comment, an auto-property and a method, so each kind of class member has to
            // be recognised.
            var source = "using System;\nnamespace Shop\n{\n    /// A cart.\n    public class Cart : Base\n    {\n"
                + "        private int count = 0; // items\n        public string Name { get; set; }\n"
                + "        public int Add(string item, int amount) { return count += amount; }\n    }\n}\n";

            var parts = new Parser(new CSharpDefinition()).Parse(source);

            var ns = parts.Single(p => p.Type == UnitType.Namespace);
            Assert.Equal("Shop", ns.GetSubText(UnitType.Name));
            var cart = ns.GetSubParts(UnitType.NamespaceBody).Single(p => p.Type == UnitType.Class);
            // The base type is its own Inherit sub-part, which holds the name "Base".
            Assert.Equal(("Cart", "Base"), (cart.GetSubText(UnitType.Name), cart.GetSubPart(UnitType.Inherit).GetSubText(UnitType.Name)));
            // Comments are returned as parts of the class body, so they are filtered out before
            // the members are counted.
            var members = cart.GetSubParts(UnitType.ClassBody).Where(p => p.Type != UnitType.Comment).ToList();
            Assert.Equal(new[] { "Field count", "Property Name", "Method Add" }, members.Select(m => m.Type + " " + m.GetSubText(UnitType.Name)));
            var add = members[2];
            // Parameters are direct sub-parts of the method, in declaration order.
            Assert.Equal(new[] { "item", "amount" }, add.SubParts.Where(p => p.Type == UnitType.Parameter).Select(p => p.GetSubText(UnitType.Name)));
        }

        [Fact]
        public void BracesInStringsAndCommentsDoNotEndTheClass()
        {
            // If the "}" in the string literal or in the block comment were counted, class A would
            // end early and M would fall outside it. Class B checks that parsing carries on
            // correctly after A.
            var source = "class A\n{\n    string s = \"}\"; /* } */\n    void M() { }\n}\nclass B { }\n";

            var parts = new Parser(new CSharpDefinition()).Parse(source);

            var a = parts.First(p => p.Type == UnitType.Class);
            Assert.Equal("A", a.GetSubText(UnitType.Name));
            Assert.Contains(a.GetSubParts(UnitType.ClassBody), p => p.Type == UnitType.Method && p.GetSubText(UnitType.Name) == "M");
            Assert.Equal(new[] { "A", "B" }, parts.Where(p => p.Type == UnitType.Class).Select(p => p.GetSubText(UnitType.Name)));
        }
    }
}
