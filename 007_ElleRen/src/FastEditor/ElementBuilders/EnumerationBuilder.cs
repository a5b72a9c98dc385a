/*
 * Renders a UML enumeration after the shared header as a literal section and an operation section,
 * each opened by a "___" line. Both sections cast Element to UmlEnumeration, so Element must hold
 * one when Build runs.
 */
using System.Linq;
using System.Text;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.FastEditor.ElementBuilders;

class EnumerationBuilder : ElementBuilder
{
    public EnumerationBuilder(UmlEnumeration umlEnumeration)
        : base(umlEnumeration)
    { }

    protected override string BuildOther()
    {
        return BuildAttributes() + BuildOperations();
    }

    private string BuildAttributes()
    {
        StringBuilder sb = new StringBuilder();

        sb.AppendLine("___");

        // Literals carry no visibility or static marker. A literal with stereotype a, name Red and
        // value 1 becomes "<<a>> Red = 1", and " = value" is omitted when the value is null or
        // empty.
        foreach (var attribute in ((UmlEnumeration)Element).EnumerationItems)
        {
            if (attribute.Stereotypes.Count > 0)
            {
                sb.Append("<<");

                foreach (var stereotype in attribute.Stereotypes)
                {
                    sb.Append(stereotype);
                    sb.Append(",");
                }

                // Removes the comma left after the last stereotype.
                sb.Remove(sb.Length - 1, 1);
                sb.Append(">> ");
            }

            sb.Append(attribute.Name);

            if (!string.IsNullOrEmpty(attribute.Value))
            {
                sb.Append(" = ");
                sb.Append(attribute.Value);
            }

            sb.AppendLine();
        }

        return sb.ToString();
    }

    private string BuildOperations()
    {
        StringBuilder sb = new StringBuilder();

        sb.AppendLine("___");

        // Operation lines use the same layout as the class builder: visibility, stereotypes, "_ "
        // when static, the name, the parenthesised parameters, and " : type" unless the return
        // type is Void.
        foreach (var operation in ((UmlEnumeration)Element).Operations)
        {
            sb.Append(operation.Visibility.Symbol);

            if (operation.Stereotypes.Count > 0)
            {
                sb.Append("<<");

                foreach (var stereotype in operation.Stereotypes)
                {
                    sb.Append(stereotype);
                    sb.Append(",");
                }

                sb.Remove(sb.Length - 1, 1);
                sb.Append(">> ");
            }

            if (operation.IsStatic)
                sb.Append("_ ");

            sb.Append(operation.Name);

            sb.Append("(");
            
            foreach (var parameter in operation.Parameters)
            {
                sb.Append(parameter.Name);

                if (parameter.Type != Core.Projecting.Types.UmlType.Void)
                {
                    sb.Append(" : ");
                    sb.Append(parameter.Type.Name);
                }

                sb.Append(", ");
            }

            // Trims the final ", " only when parameters exist, so an empty list stays "()".
            if (operation.Parameters.Count > 0)
                sb.Remove(sb.Length - 2, 2);

            sb.Append(")");

            if (operation.Type != Core.Projecting.Types.UmlType.Void)
            {
                sb.Append(" : ");
                sb.Append(operation.Type.Name);
            }

            sb.AppendLine();
        }

        return sb.ToString();
    }
}
