using System.Collections.Generic;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting
{
    public class CppSyntaxHighlight : CodeEditorSyntaxHighlight
    {


        public override Dictionary<string, TextFormat> GetKeywords()
        {
            // Each pattern is a dictionary key, so Add throws ArgumentException if one is
            // repeated; check the list before adding a keyword.
            var temp = new Dictionary<string, TextFormat>();

            // The four formats are single instances shared by every entry that uses them, so the
            // table holds four TextFormat objects however many patterns it has.
            var gKeywords = new TextFormat(0, 0, System.Drawing.FontStyle.Regular, System.Drawing.Color.Blue);
            var gComments = new TextFormat(0, 0, System.Drawing.FontStyle.Regular, System.Drawing.Color.Green);
            var gNumbers = new TextFormat(0, 0, System.Drawing.FontStyle.Regular, System.Drawing.Color.DarkBlue);
            var gContent = new TextFormat(0, 0, System.Drawing.FontStyle.Regular, System.Drawing.Color.DarkRed);
            temp.Add(@"\b(alignas)\b", gKeywords);//1
            temp.Add(@"\b(alignof)\b", gKeywords);//2
            // Alternative operator spellings such as and, or, not and xor are colored as keywords,
            // but only as whole words. "android" and "order" stay plain because a word character
            // follows the letters.
            temp.Add(@"\b(and)\b", gKeywords);//3
            temp.Add(@"\b(and_eq)\b", gKeywords);//4
            temp.Add(@"\b(asm)\b", gKeywords);//5
            temp.Add(@"\b(atomic_cancel)\b", gKeywords);//6
            temp.Add(@"\b(atomic_commit)\b", gKeywords);//7
            temp.Add(@"\b(atomic_noexcept)\b", gKeywords);//8
            temp.Add(@"\b(auto)\b", gKeywords);//9
            temp.Add(@"\b(bitand)\b", gKeywords);//10
            temp.Add(@"\b(bitor)\b", gKeywords);//11
            temp.Add(@"\b(bool)\b", gKeywords);//12
            temp.Add(@"\b(break)\b", gKeywords);//13
            temp.Add(@"\b(case)\b", gKeywords);//14
            temp.Add(@"\b(catch)\b", gKeywords);//15
            // Digits and underscores are word characters, so \b(char)\b does not match the start
            // of "char16_t". After "char" comes "1", so there is no boundary there, and char16_t
            // is colored only through its own entry. The same holds for const beside const_cast
            // and constexpr, and for static beside static_cast.
            temp.Add(@"\b(char)\b", gKeywords);//16
            temp.Add(@"\b(char16_t)\b", gKeywords);//17
            temp.Add(@"\b(char32_t)\b", gKeywords);//18
            temp.Add(@"\b(class)\b", gKeywords);//19
            temp.Add(@"\b(compl)\b", gKeywords);//20
            temp.Add(@"\b(concept)\b", gKeywords);//21
            temp.Add(@"\b(const)\b", gKeywords);//22
            temp.Add(@"\b(constexpr)\b", gKeywords);//23
            temp.Add(@"\b(const_cast)\b", gKeywords);//24
            temp.Add(@"\b(continue)\b", gKeywords);//25
            temp.Add(@"\b(decltype)\b", gKeywords);//26
            temp.Add(@"\b(default)\b", gKeywords);//27
            temp.Add(@"\b(delete)\b", gKeywords);//28
            temp.Add(@"\b(do)\b", gKeywords);//29
            temp.Add(@"\b(double)\b", gKeywords);//30
            temp.Add(@"\b(dynamic_cast)\b", gKeywords);//31
            temp.Add(@"\b(else)\b", gKeywords);//32
            temp.Add(@"\b(enum)\b", gKeywords);//33
            temp.Add(@"\b(explicit)\b", gKeywords);//34
            temp.Add(@"\b(export)\b", gKeywords);//35
            temp.Add(@"\b(extern)\b", gKeywords);//36
            temp.Add(@"\b(false)\b", gKeywords);//37
            temp.Add(@"\b(float)\b", gKeywords);//38
            temp.Add(@"\b(for)\b", gKeywords);//39
            temp.Add(@"\b(friend)\b", gKeywords);//40
            temp.Add(@"\b(goto)\b", gKeywords);//41
            temp.Add(@"\b(if)\b", gKeywords);//42
            temp.Add(@"\b(import)\b", gKeywords);//43
            temp.Add(@"\b(inline)\b", gKeywords);//44
            temp.Add(@"\b(int)\b", gKeywords);//45
            temp.Add(@"\b(final)\b", gKeywords);//46
            temp.Add(@"\b(long)\b", gKeywords);//47
            temp.Add(@"\b(module)\b", gKeywords);//48
            temp.Add(@"\b(mutable)\b", gKeywords);//49
            temp.Add(@"\b(namespace)\b", gKeywords);//51
            temp.Add(@"\b(new)\b", gKeywords);//52
            temp.Add(@"\b(noexcept )\b", gKeywords);//53
            temp.Add(@"\b(not)\b", gKeywords);//54
            temp.Add(@"\b(not_eq)\b", gKeywords);//55
            temp.Add(@"\b(nullptr )\b", gKeywords);//56
            temp.Add(@"\b(operator)\b", gKeywords);//57
            temp.Add(@"\b(or)\b", gKeywords);//58
            temp.Add(@"\b(or_eq)\b", gKeywords);//59
            temp.Add(@"\b(private)\b", gKeywords);//60
            temp.Add(@"\b(protected)\b", gKeywords);//61
            temp.Add(@"\b(public)\b", gKeywords);//62
            temp.Add(@"\b(register)\b", gKeywords);//63
            temp.Add(@"\b(reinterpret_cast)\b", gKeywords);//64
            temp.Add(@"\b(requires)\b", gKeywords);//65
            temp.Add(@"\b(return)\b", gKeywords);//66
            temp.Add(@"\b(short)\b", gKeywords);//67
            temp.Add(@"\b(signed)\b", gKeywords);//68
            temp.Add(@"\b(sizeof)\b", gKeywords);//69
            temp.Add(@"\b(static)\b", gKeywords);//70
            temp.Add(@"\b(static_assert )\b", gKeywords);//71
            temp.Add(@"\b(static_cast)\b", gKeywords);//72
            temp.Add(@"\b(struct)\b", gKeywords);//73
            temp.Add(@"\b(switch)\b", gKeywords);//74
            temp.Add(@"\b(synchronized)\b", gKeywords);//75
            temp.Add(@"\b(template)\b", gKeywords);//76
            temp.Add(@"\b(this)\b", gKeywords);//77
            temp.Add(@"\b(thread_local )\b", gKeywords);//78
            temp.Add(@"\b(throw)\b", gKeywords);//79
            temp.Add(@"\b(true)\b", gKeywords);//80
            temp.Add(@"\b(try)\b", gKeywords);//81
            temp.Add(@"\b(typedef)\b", gKeywords);//82
            temp.Add(@"\b(typeid)\b", gKeywords);//83
            temp.Add(@"\b(typename)\b", gKeywords);//84
            temp.Add(@"\b(union)\b", gKeywords);//85
            temp.Add(@"\b(unsigned)\b", gKeywords);//86
            temp.Add(@"\b(using)\b", gKeywords);//87
            temp.Add(@"\b(virtual)\b", gKeywords);//88
            temp.Add(@"\b(void)\b", gKeywords);//89
            temp.Add(@"\b(volatile)\b", gKeywords);//90
            temp.Add(@"\b(wchar_t)\b", gKeywords);//91
            temp.Add(@"\b(while)\b", gKeywords);//92
            temp.Add(@"\b(xor)\b", gKeywords);//93
            temp.Add(@"\b(xor_eq)\b", gKeywords);//94
           
            temp.Add(@"\b(override)\b", gKeywords);//96
           
            temp.Add(@"\B(\#pragma)\b", gKeywords);//95
            temp.Add(@"\B(\#include)\b", gKeywords);//97
            
            // The lazy (.*?) with a $ anchor takes the comment to the end of its line, since .
            // does not match a newline by default.
            temp.Add(@"(//(.*?)$)", gComments);
            temp.Add(@"(^[-+]?[0-9]*\.?[0-9]+$)", gNumbers);
            temp.Add(@"(/\*(.*?)\*/)", gComments);
            // A backslash and the next non-newline character are matched as a pair, so an escaped
            // quote, as in "say \"hi\"", stays inside one match.
            temp.Add(@"""((\\[^\n]|[^""\n])*)""", gContent);


            return temp;
        }

    }
}
