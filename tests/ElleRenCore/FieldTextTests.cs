/*
 * Checks that StructuredString, built from tagged and untagged pieces, knows where each tagged
 * piece starts and which tag covers a given index. Also checks that a stereotype cast from a name
 * equals an applied stereotype of that name regardless of case, with a matching hash code.
 */
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting.Stereotypes;
using Xunit;

namespace Tests.ElleRenCore
{
    public class FieldTextTests
    {
        [Fact]
        public void FieldTextKnowsWhereEachPartStands()
        {
            // "name : Type = default", as an attribute writes itself, with a trailing separator dropped
            var text = new StructuredString();
            text.Append("count", FieldPartType.Name);
            text.Append(" : ");
            text.Append("int", FieldPartType.Type);
            text.Append(" = ");
            text.Append("0", FieldPartType.DefaultValue);
            text.Append(", ");
            // RemoveLast drops the last appended piece, the ", ", leaving "count : int = 0".
            text.RemoveLast();

            string plain = text;
            Assert.Equal("count : int = 0", plain);
            // "count : " is 8 characters, so the Type part starts at index 8.
            Assert.Equal(8, text.GetPart(FieldPartType.Type).StartIndex);
            // "count : int = " is 14 characters, so index 14 is the "0" tagged DefaultValue.
            Assert.Equal(FieldPartType.DefaultValue, text.GetPartAt(14).Tag);
            // A tag that was never appended gives null, not an empty part.
            Assert.Null(text.GetPart(FieldPartType.Multiplicity));
        }

        [Fact]
        public void StereotypeMadeFromItsNameEqualsTheAppliedOne()
        {
            Stereotype applied = new Stereotype("business");
            Assert.True(applied == (Stereotype)"business");
            Assert.True(applied == (Stereotype)"Business");
            Assert.False(applied == (Stereotype)"entity");
            // Equal hash codes for different casings keep the stereotypes consistent as dictionary
            // or set keys.
            Assert.Equal(applied.GetHashCode(), ((Stereotype)"Business").GetHashCode());
        }
    }
}
