/*
 * Renders a UML object as a "name : classifier" line, then a "___" separator and one "name =
 * value" line per attribute.
 */
using System.Text;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using UmlInstanceSpecification = ElleRen.Core.DiagramItems.UmlObjects.UmlObject;

namespace ElleRen.FastEditor.ElementBuilders;

class ObjectBuilder : ElementBuilder
{
    public ObjectBuilder(UmlInstanceSpecification obj)
        : base(obj)
    { }

    protected override string BuildName()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(((INamedItem)Element).Name);
        sb.Append(" : ");

        // A resolved classifier reference supplies the classifier name. Otherwise the stored
        // classifier name text is used.
        if (((UmlInstanceSpecification)Element).ClassifierReference == null)
            sb.Append(((UmlInstanceSpecification)Element).ClassifierName);
        else
            sb.Append(((UmlInstanceSpecification)Element).ClassifierReference.Name);

        sb.AppendLine();

        return sb.ToString();
    }

    protected override string BuildOther()
    {
        StringBuilder sb = new StringBuilder();

        sb.AppendLine("___");

        foreach (var attribute in ((UmlInstanceSpecification)Element).Attributes)
        {
            // Prefers the name of the linked attribute definition over the slot's own name.
            if (attribute.Attribute != null)
                sb.Append(attribute.Attribute.Name);
            else
                sb.Append(attribute.Name);

            sb.Append(" = ");
            sb.Append(attribute.Value);
            sb.AppendLine();
        }

        return sb.ToString();
    }
}
