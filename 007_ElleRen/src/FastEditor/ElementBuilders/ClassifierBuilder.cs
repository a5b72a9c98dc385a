/*
 * Renders any UML classifier in the same layout as the class builder: the shared header, then an
 * attribute section and an operation section, each starting with a "___" line. It works through
 * interfaces instead of a concrete class. Attributes are read through IElementWithAttributes,
 * which the classifier must implement or the cast throws. Operations are written only when the
 * element also implements IElementWithOperations.
 */
using System.Text;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;

namespace ElleRen.FastEditor.ElementBuilders;

class ClassifierBuilder : ElementBuilder
{
    /// <summary>
    /// Element viewed as the classifier. The explicit cast throws InvalidCastException if Element
    /// holds something that is not an IUmlClassifier.
    /// </summary>
    public IUmlClassifier Classifier
    {
        get
        {
            return (IUmlClassifier)Element;
        }
    }

    public ClassifierBuilder(IUmlClassifier umlClassifier)
        : base(umlClassifier)
    { }

    protected override string BuildOther()
    {
        return BuildAttributes() + BuildOperations();
    }

    private string BuildAttributes()
    {
        StringBuilder sb = new StringBuilder();

        sb.AppendLine("___");

        // Each attribute line holds the visibility symbol, then comma-joined stereotypes in
        // "<<...>> ", then "_ " when static, then the name. After that come " : type" unless the
        // type is Void and " = default" unless the default is empty.
        foreach (var attribute in ((IElementWithAttributes)Classifier).Attributes)
        {
            sb.Append(attribute.Visibility.Symbol);

            if (attribute.Stereotypes.Count > 0)
            {
                sb.Append("<<");

                foreach (var stereotype in attribute.Stereotypes)
                {
                    sb.Append(stereotype);
                    sb.Append(",");
                }

                // Drops the trailing comma the loop leaves before the stereotype list is closed.
                sb.Remove(sb.Length - 1, 1);
                sb.Append(">> ");
            }

            if (attribute.IsStatic)
                sb.Append("_ ");

            sb.Append(attribute.Name);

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

        // A classifier without operations still gets the "___" separator, so its operation section
        // is a bare separator line.
        if (Element is IElementWithOperations c)
        {
            foreach (var operation in c.Operations)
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

                // Parameters are joined by appending ", " after each one. The last two characters
                // are trimmed when any exist, giving "name(a : T, b)" or "name()".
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
        }

        return sb.ToString();
    }
}
