/*
 * Builds the ActionScript highlighting table. GetKeywords returns a fresh dictionary that maps
 * each regular-expression pattern to the TextFormat used to color its matches. Four formats are
 * shared: keywords, comments, numbers and string contents. Keywords are whole-word patterns, and
 * the last few patterns cover line comments, block comments, lone numbers and double-quoted
 * strings.
 */
using System.Collections.Generic;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting
{
    public class ActionScriptHighlight : CodeEditorSyntaxHighlight
    {
   
        public override Dictionary<string, TextFormat> GetKeywords()
        {
            // Keys are the patterns themselves, so Add throws ArgumentException if the same
            // pattern is added twice; each new entry must be unique.
            var temp = new Dictionary<string, TextFormat>();

            var gKeywords = new TextFormat(0, 0, System.Drawing.FontStyle.Regular, System.Drawing.Color.Blue);
            var gComments = new TextFormat(0, 0, System.Drawing.FontStyle.Regular, System.Drawing.Color.Green);
            var gNumbers = new TextFormat(0, 0, System.Drawing.FontStyle.Regular, System.Drawing.Color.DarkBlue);
            var gContent = new TextFormat(0, 0, System.Drawing.FontStyle.Regular, System.Drawing.Color.DarkRed);
            // The \b anchors keep a keyword from matching inside a longer word: \b(in)\b colors
            // "in" but nothing in "index" or "int".
            temp.Add(@"\b(break)\b", gKeywords);//1
            temp.Add(@"\b(case)\b", gKeywords);//2
            temp.Add(@"\b(continue)\b", gKeywords);//3
            temp.Add(@"\b(default)\b", gKeywords);//4
            temp.Add(@"\b(do)\b", gKeywords);//5
            temp.Add(@"\b(while)\b", gKeywords);//6
            temp.Add(@"\b(else)\b", gKeywords);//7
            temp.Add(@"\b(for)\b", gKeywords);//8
            temp.Add(@"\b(in)\b", gKeywords);//9
            // Matches the two words with exactly one space between them, e.g. "for each" but not
            // "for  each".
            temp.Add(@"\b(for each)\b", gKeywords);//10
            temp.Add(@"\b(if)\b", gKeywords);//11
            temp.Add(@"\b(label)\b", gKeywords);//12
            temp.Add(@"\b(return)\b", gKeywords);//13
            temp.Add(@"\b(super)\b", gKeywords);//14
            temp.Add(@"\b(switch)\b", gKeywords);//15
            temp.Add(@"\b(throw)\b", gKeywords);//16
            temp.Add(@"\b(try)\b", gKeywords);//17
            temp.Add(@"\b(catch)\b", gKeywords);//18
            temp.Add(@"\b(finally)\b", gKeywords);//19
            temp.Add(@"\b(with)\b", gKeywords);//20
            //reserved
            temp.Add(@"\b(dynamic)\b", gKeywords);//21
            temp.Add(@"\b(final)\b", gKeywords);//22
            temp.Add(@"\b(internal)\b", gKeywords);//23
            temp.Add(@"\b(native)\b", gKeywords);//24
            temp.Add(@"\b(override)\b", gKeywords);//25
            temp.Add(@"\b(private)\b", gKeywords);//26
            temp.Add(@"\b(protected)\b", gKeywords);//27
            temp.Add(@"\b(public)\b", gKeywords);//28
            temp.Add(@"\b(static)\b", gKeywords);//29
            temp.Add(@"\b(class)\b", gKeywords);//30
            temp.Add(@"\b(const)\b", gKeywords);//31
            temp.Add(@"\b(extends)\b", gKeywords);//32
            temp.Add(@"\b(function)\b", gKeywords);//33
            temp.Add(@"\b(get)\b", gKeywords);//34
            temp.Add(@"\b(implements)\b", gKeywords);//35
            temp.Add(@"\b(interface)\b", gKeywords);//36
            temp.Add(@"\b(namespace)\b", gKeywords);//37
            temp.Add(@"\b(package)\b", gKeywords);//38
            temp.Add(@"\b(set)\b", gKeywords);//39
            temp.Add(@"\b(var)\b", gKeywords);//40
            temp.Add(@"\b(import)\b", gKeywords);//41
            temp.Add(@"\b(include)\b", gKeywords);//42
            temp.Add(@"\b(use namespace)\b", gKeywords);//43
            //reserved_global
            temp.Add(@"\b(AS3)\b", gKeywords);//44
            temp.Add(@"\b(flash_proxy)\b", gKeywords);//45
            temp.Add(@"\b(object_proxy)\b", gKeywords);//46
            //literals
            temp.Add(@"\b(false)\b", gKeywords);//47
            temp.Add(@"\b(null)\b", gKeywords);//48
            temp.Add(@"\b(this)\b", gKeywords);//49
            temp.Add(@"\b(true)\b", gKeywords);//50
            
            temp.Add(@"(//(.*?)$)", gComments);
            // Anchored by ^ and $, so the number must fill everything between the anchors. The
            // parts are [-+]? for an optional sign, [0-9]* for digits, \.? for an optional dot and
            // [0-9]+ for at least one digit. So "-3.5" and ".5" match, while "5." and "x = 3" do
            // not.
            temp.Add(@"(^[-+]?[0-9]*\.?[0-9]+$)", gNumbers);
            temp.Add(@"(/\*(.*?)\*/)", gComments);
            // Doubled quotes stand for one quote in the verbatim string. A backslash and the next
            // character are consumed as a pair, so in "a\"b" the escaped quote does not end the
            // match. No match crosses a newline.
            temp.Add(@"""((\\[^\n]|[^""\n])*)""", gContent);
       

            return temp;
        }

    }
}
