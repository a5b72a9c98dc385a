/*
 * Renders a SysML 2 documentation element as indented doc comment text.
 */
using ElleRen.Core.Projecting;
using System.Text;

namespace ElleRen.Core.DiagramItems.SysML2.Fields;

/// <summary>
/// A SysML 2 documentation field, displaying <c>doc</c> comment text.
/// </summary>
public class SysMLDocumentationField : SysMLField
{
    public const string FieldTypeName = "sysml2-documentation-field";
    public override string TypeName => FieldTypeName;

    /// <summary>
    /// The cast to IModelElement selects the base constructor taking a model element.
    /// </summary>
    public SysMLDocumentationField(SysMLDocumentation usage)
        : base((IModelElement)usage)
    { }

    public SysMLDocumentationField(SysMLField field, bool deepCopyUsage)
        : base(field, deepCopyUsage)
    { }

    public SysMLDocumentationField() { }

    public override string GetSysMLDefinitionText(int level)
    {
        StringBuilder sb = new();
        string margin = new(' ', level * 4);
        sb.Append(margin);
        sb.Append("doc ");

        if (ModelElement is SysMLDocumentation sysMLDocumentation)
        {
            sb.Append("/* ");
            sb.Append(sysMLDocumentation.Body);
            sb.AppendLine(" */");
        }
        return sb.ToString();
    }
}
