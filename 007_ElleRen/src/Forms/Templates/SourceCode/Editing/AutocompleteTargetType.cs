/*
 * Autocompletion target in template source editing: an expression or a template.
 */
namespace ElleRen.Forms.Templates.SourceCode.Editing;

public enum AutoCompleteTargetType
{
    Expression,
    Template
}
