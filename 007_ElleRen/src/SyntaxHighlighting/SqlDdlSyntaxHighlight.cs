/*
 * Supplies the highlighting rules for SQL DDL and T-SQL-style scripts. GetKeywords builds a new
 * dictionary that maps regex patterns to eight color formats: bracketed identifiers, data-type
 * names, statement keywords, logical and join words, built-in functions, comments, numbers and
 * single-quoted literals. Every word pattern carries the inline (?i) option, so keywords match in
 * any letter case. Because the patterns are dictionary keys, a word listed twice in any group
 * makes Add throw.
 */
using GarreTix.Controls;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting;

public class SqlDdlSyntaxHighlight : CodeEditorSyntaxHighlight
{
    public override Dictionary<string, TextFormat> GetKeywords()
    {
        Dictionary<string, TextFormat> keywords = [];
        // The variable names do not match how the formats are used. DimGray, named for comments,
        // colors logical and join words below. Green, named for strings, colors the comment
        // patterns. DarkRed colors single-quoted literals.
        TextFormat keywordTextFormat = new(0, 0, FontStyle.Regular, Color.Blue);
        TextFormat commentTextFormat = new(0, 0, FontStyle.Regular, Color.DimGray);
        TextFormat stringTextFormat = new(0, 0, FontStyle.Regular, Color.Green);
        TextFormat numberTextFormat = new(0, 0, FontStyle.Regular, Color.DarkBlue);
        TextFormat functionTextFormat = new(0, 0, FontStyle.Regular, Color.Magenta);
        TextFormat stringLiteralTextFormat = new(0, 0, FontStyle.Regular, Color.DarkRed);
        TextFormat defaultTextFormat = new(0, 0, FontStyle.Regular, Color.DodgerBlue);
        TextFormat blackTextFormat = new(0, 0, FontStyle.Regular, Color.Black);


        // A square-bracketed identifier is matched from "[" through the first "]", so "[Order
        // Date]" is one black match. The + requires at least one character between the brackets,
        // so "[]" is not matched. In ".NET" regex a "]" directly after "[^" is literal, so [^]]+
        // means a run of non-"]" characters.
        keywords.Add(@"\[[^]]+\]", blackTextFormat);

        // The (?i) option makes the rest of the pattern case-insensitive, so "INT", "Int" and
        // "int" all match. The \b boundaries stop "int" from matching inside "bigint", "integer"
        // or "tinyint", which is why each of those has its own pattern.
        keywords.Add(@"\b((?i)int)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)integer)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)char)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)varchar)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)nchar)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)nvarchar)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)bit)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)uniqueidentifier)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)datetime)\b", defaultTextFormat);
        // "datetime" cannot match the front of "datetime2", because "2" is a word character and
        // leaves no boundary. The longer name therefore needs this separate pattern.
        keywords.Add(@"\b((?i)datetime2)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)float)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)decimal)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)date)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)double)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)bigint)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)binary)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)real)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)money)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)smallmoney)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)smallint)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)smalldatetime)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)text)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)ntext)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)time)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)timestamp)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)varbinary)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)numeric)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)tinyint)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)datetimeoffset)\b", defaultTextFormat);
        keywords.Add(@"\b((?i)image)\b", defaultTextFormat);

        // Statement and clause words share the blue format. This group holds both DDL words such
        // as "create", "constraint" and "clustered" and query words such as "select", "where" and
        // "union".
        keywords.Add(@"\b((?i)schema)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)column_encryption_key)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)encryption_type)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)algorithm)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)encrypted)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)filestream)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)rowguidcol)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)sparse)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)transaction_id)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)sequence_number)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)hidden)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)start)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)row)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)always)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)generated)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)no)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)action)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)cascade)\b", keywordTextFormat);
        // Each of these is matched as a whole word only, so "created" or "alteration" stay plain.
        keywords.Add(@"\b((?i)create)\b", keywordTextFormat); 
        keywords.Add(@"\b((?i)alter)\b", keywordTextFormat); 
        keywords.Add(@"\b((?i)drop)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)table)\b", keywordTextFormat);  
        keywords.Add(@"\b((?i)trigger)\b", keywordTextFormat); 
        keywords.Add(@"\b((?i)view)\b", keywordTextFormat); 
        keywords.Add(@"\b((?i)execute)\b", keywordTextFormat); 
        keywords.Add(@"\b((?i)column)\b", keywordTextFormat);  
        keywords.Add(@"\b((?i)insert)\b", keywordTextFormat);  
        keywords.Add(@"\b((?i)delete)\b", keywordTextFormat);  
        keywords.Add(@"\b((?i)update)\b", keywordTextFormat);  
        keywords.Add(@"\b((?i)from)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)select)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)top)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)where)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)union)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)case)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)when)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)then)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)else)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)end)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)begin)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)of)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)as)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)level)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)procedure)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)order)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)by)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)constraint)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)unique)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)include)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)primary)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)key)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)identity)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)foreign)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)add)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)into)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)values)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)references)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)exec)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)default)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)go)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)on)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)off)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)set)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)identity_insert)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)use)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)with)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)for)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)replication)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)replica)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)asc)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)desc)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)clustered)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)check)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)nocheck)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)nonclustered)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)index)\b", keywordTextFormat);

        // These logical, null and join words use the DimGray format. For example, "NOT NULL"
        // colors both words gray and "LEFT OUTER JOIN" colors all three.
        keywords.Add(@"\b((?i)not)\b", commentTextFormat);
        keywords.Add(@"\b((?i)null)\b", commentTextFormat);
        keywords.Add(@"\b((?i)max)\b", commentTextFormat);
        keywords.Add(@"\b((?i)join)\b", commentTextFormat);
        keywords.Add(@"\b((?i)inner)\b", commentTextFormat);
        keywords.Add(@"\b((?i)outer)\b", commentTextFormat);
        keywords.Add(@"\b((?i)left)\b", commentTextFormat);
        keywords.Add(@"\b((?i)right)\b", commentTextFormat);
        keywords.Add(@"\b((?i)and)\b", commentTextFormat);
        keywords.Add(@"\b((?i)or)\b", commentTextFormat);
        keywords.Add(@"\b((?i)in)\b", commentTextFormat);
        keywords.Add(@"\b((?i)all)\b", commentTextFormat);
        keywords.Add(@"\b((?i)exists)\b", commentTextFormat);
        keywords.Add(@"\b((?i)is)\b", commentTextFormat);

        // Built-in function names are magenta. Since "(" is not a word character, "convert(" and
        // "GETDATE()" still have a boundary after the name and match.
        keywords.Add(@"\b((?i)collate)\b", functionTextFormat);
        keywords.Add(@"\b((?i)convert)\b", functionTextFormat);
        keywords.Add(@"\b((?i)concat)\b", functionTextFormat);
        keywords.Add(@"\b((?i)getdate)\b", functionTextFormat);
        keywords.Add(@"\b((?i)iif)\b", functionTextFormat);

        // Both comment patterns are shared base-class members and are colored green with the
        // format declared as stringTextFormat.
        keywords.Add(DoubleDashedCommentExpr, stringTextFormat);
        keywords.Add(DelimitedCommentExpr, stringTextFormat);
        // Numbers use the shared integer pattern and the dark-blue format.
        keywords.Add(NumbersInt, numberTextFormat);
        // A single-quoted literal is dark red. A backslash is consumed together with the next
        // character, so 'a\'b' is one match. Because \n is excluded, a literal must close on the
        // line where it opens.
        keywords.Add(@"'((\\[^\n]|[^'\n])*)'", stringLiteralTextFormat);

        // Every call returns a new dictionary with new TextFormat objects, so a caller may convert
        // or change the result without touching later calls.
        return keywords;
    }
}
