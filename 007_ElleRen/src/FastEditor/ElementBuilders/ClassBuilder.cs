/*
 * Renders a UML class as editor text. The base Build writes the stereotypes, name and tagged
 * values, then BuildOther appends an attribute section and an operation section, each opened by a
 * "___" line. Attributes and operations are written one per line, in the order of the class's
 * collections. Both section methods cast Element to UmlClass, so Element must hold one when Build
 * runs.
 */
using System.Linq;
using System.Text;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.FastEditor.ElementBuilders;

class ClassBuilder : ElementBuilder
{
    public ClassBuilder(UmlClass umlClass)
        : base(umlClass)
    { }

    protected override string BuildOther()
    {
        return BuildAttributes() + BuildOperations();
    }

    private string BuildAttributes()
    {
        StringBuilder sb = new StringBuilder();

        sb.AppendLine("___");

        foreach (var attribute in ((UmlClass)Element).Attributes)
        {
            // For visibility symbol S, stereotypes a and b, static, name x, type int and default
            // 5, the attribute line is "S<<a,b>> _ x : int = 5".
            sb.Append(attribute.Visibility.Symbol);

            if (attribute.Stereotypes.Count > 0)
            {
                sb.Append("<<");

                foreach (var stereotype in attribute.Stereotypes)
                {
                    sb.Append(stereotype);
                    sb.Append(",");
                }

                // Removes the comma left after the last stereotype, so the list closes as "a,b>> "
                // rather than "a,b,>> ".
                sb.Remove(sb.Length - 1, 1);
                sb.Append(">> ");
            }

            if (attribute.IsStatic)
                sb.Append("_ ");

            sb.Append(attribute.Name);

            // The type part is skipped for the Void type, and the default part is skipped when the
            // default is null or empty.
            if (attribute.Type != Core.Projecting.Types.UmlType.Void)
            {
                sb.Append(" : ");
                sb.Append(attribute.Type.Name);
            }

            if (!string.IsNullOrEmpty(attribute.DefaultValue))
            {
                sb.Append(" = ");
                sb.Append(attribute.DefaultValue);
            }

            sb.AppendLine();
        }

        return sb.ToString();
    }

    private string BuildOperations()
    {
        StringBuilder sb = new StringBuilder();

        sb.AppendLine("___");

        foreach (var operation in ((UmlClass)Element).Operations)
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
            
            // Each parameter is followed by ", ". With parameters p : int and an untyped q,
            // operation f gives "f(p : int, q)".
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

            // The final ", " is trimmed only when parameters exist, so an operation with none
            // stays "f()".
            if (operation.Parameters.Count > 0)
                sb.Remove(sb.Length - 2, 2);

            sb.Append(")");

            // The return type follows the closing parenthesis unless it is Void.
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
