/*
 * Supplies the C# highlighting table. GetKeywords builds a new dictionary keyed by
 * regular-expression pattern, and each value is one of five shared TextFormat instances: blue
 * keywords, green comments, dark blue numbers, dark red string contents and gray region
 * directives. The caller receives the whole table at once. The patterns take the same forms as the
 * ActionScript and C++ tables, plus two for #region and #endregion.
 */
using System.Collections.Generic;
using GarreTix.Localization;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting
{
    public class CSharpSyntaxHighlight : CodeEditorSyntaxHighlight
    {

        public override Dictionary<string, TextFormat> GetKeywords()
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so a keyword listed twice
            // would make GetKeywords fail instead of being ignored.
            var temp = new Dictionary<string, TextFormat>();

            var gKeywords = new TextFormat(0, 0, System.Drawing.FontStyle.Regular, System.Drawing.Color.Blue);
            var gComments = new TextFormat(0, 0, System.Drawing.FontStyle.Regular, System.Drawing.Color.Green);
            var gNumbers = new TextFormat(0, 0, System.Drawing.FontStyle.Regular, System.Drawing.Color.DarkBlue);
            var gContent = new TextFormat(0, 0, System.Drawing.FontStyle.Regular, System.Drawing.Color.DarkRed);            
            var gPObjects = new TextFormat(0, 0, System.Drawing.FontStyle.Regular, System.Drawing.Color.Gray);
                       
            // Matching is purely lexical with \b word boundaries. A contextual word such as get,
            // set, init or where is colored wherever it stands as a whole word, e.g. a local
            // variable named record, but never inside a longer name like records.
            temp.Add(@"\b(private)\b", gKeywords);
            temp.Add(@"\b(protected)\b", gKeywords);
            temp.Add(@"\b(internal)\b", gKeywords);
            temp.Add(@"\b(public)\b", gKeywords);
            temp.Add(@"\b(var)\b", gKeywords);
            temp.Add(@"\b(new)\b", gKeywords);
            temp.Add(@"\b(switch)\b", gKeywords);
            temp.Add(@"\b(case)\b", gKeywords);
            temp.Add(@"\b(if)\b", gKeywords);
            temp.Add(@"\b(else)\b", gKeywords);
            temp.Add(@"\b(class)\b", gKeywords);
            temp.Add(@"\b(namespace)\b", gKeywords);
            temp.Add(@"\b(get)\b", gKeywords);
            temp.Add(@"\b(set)\b", gKeywords);
            temp.Add(@"\b(partial)\b", gKeywords);
            temp.Add(@"\b(struct)\b", gKeywords);
            temp.Add(@"\b(enum)\b", gKeywords);
            temp.Add(@"\b(using)\b", gKeywords);
            temp.Add(@"\b(default)\b", gKeywords);                        
            temp.Add(@"\b(decimal)\b", gKeywords);
            temp.Add(@"\b(byte)\b", gKeywords);
            temp.Add(@"\b(sbyte)\b", gKeywords);
            temp.Add(@"\b(int)\b", gKeywords);
            temp.Add(@"\b(uint)\b", gKeywords);
            temp.Add(@"\b(float)\b", gKeywords);
            temp.Add(@"\b(char)\b", gKeywords);
            temp.Add(@"\b(double)\b", gKeywords);
            temp.Add(@"\b(bool)\b", gKeywords);
            temp.Add(@"\b(string)\b", gKeywords);                     
            temp.Add(@"\b(short)\b", gKeywords);
            temp.Add(@"\b(ushort)\b", gKeywords);
            temp.Add(@"\b(long)\b", gKeywords);
            temp.Add(@"\b(ulong)\b", gKeywords);
            temp.Add(@"\b(object)\b", gKeywords);
            temp.Add(@"\b(return)\b", gKeywords);
            temp.Add(@"\b(foreach)\b", gKeywords);
            temp.Add(@"\b(for)\b", gKeywords);
            temp.Add(@"\b(while)\b", gKeywords);
            temp.Add(@"\b(true)\b", gKeywords);
            temp.Add(@"\b(false)\b", gKeywords);
            temp.Add(@"\b(static)\b", gKeywords);
            temp.Add(@"\b(readonly)\b", gKeywords);
            temp.Add(@"\b(ref)\b", gKeywords);
            temp.Add(@"\b(out)\b", gKeywords);
            temp.Add(@"\b(void)\b", gKeywords);
            temp.Add(@"\b(break)\b", gKeywords);
            temp.Add(@"\b(in)\b", gKeywords);
            temp.Add(@"\b(this)\b", gKeywords);
            temp.Add(@"\b(null)\b", gKeywords);
            temp.Add(@"\b(try)\b", gKeywords);
            temp.Add(@"\b(catch)\b", gKeywords);
            temp.Add(@"\b(finally)\b", gKeywords);
            temp.Add(@"\b(interface)\b", gKeywords);
            temp.Add(@"\b(base)\b", gKeywords);
            temp.Add(@"\b(yield)\b", gKeywords);
            temp.Add(@"\b(override)\b", gKeywords);
            temp.Add(@"\b(virtual)\b", gKeywords);
            temp.Add(@"\b(sealed)\b", gKeywords);
            temp.Add(@"\b(abstract)\b", gKeywords);
            temp.Add(@"\b(overloads)\b", gKeywords);
            temp.Add(@"\b(throw)\b", gKeywords);
            temp.Add(@"\b(continue)\b", gKeywords);
            temp.Add(@"\b(const)\b", gKeywords);
            temp.Add(@"\b(volatile)\b", gKeywords);
            temp.Add(@"\b(extern)\b", gKeywords);
            temp.Add(@"\b(event)\b", gKeywords);
            temp.Add(@"\b(delegate)\b", gKeywords);
            temp.Add(@"\b(lock)\b", gKeywords);
            temp.Add(@"\b(async)\b", gKeywords);
            temp.Add(@"\b(typeof)\b", gKeywords);
            temp.Add(@"\b(record)\b", gKeywords);
            temp.Add(@"\b(init)\b", gKeywords);
            temp.Add(@"\b(where)\b", gKeywords);
            
            // The lazy (.*?) runs to the end of the line because . does not match a newline by
            // default. The comment color therefore covers everything from // to the end of that
            // line.
            temp.Add(@"(//(.*?)$)", gComments);
            // This is the same anchored number pattern as the other tables: "+42" matches only
            // when it is the whole text between ^ and $.
            temp.Add(@"(^[-+]?[0-9]*\.?[0-9]+$)", gNumbers);
            temp.Add(@"(/\*(.*?)\*/)", gComments);
            temp.Add(@"""((\\[^\n]|[^""\n])*)""", gContent);
            // Requires a space after #region and takes the rest of the line as the region label.
            temp.Add(@"(#region (.*?)$)", gPObjects);
            // Allows only whitespace after #endregion: "#endregion  " matches, but "#endregion
            // Foo" does not.
            temp.Add(@"(#endregion(\s*)$)", gPObjects);


            return temp;
        }

    }
}
