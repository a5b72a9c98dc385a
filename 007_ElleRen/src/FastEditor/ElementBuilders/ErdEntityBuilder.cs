/*
 * Renders an ERD entity after the shared header as a "___" line, followed by one line per
 * attribute produced by that attribute's GetAttributeString(true, true).
 */
using ElleRen.Core.DiagramItems.Erd;
using System.Text;

namespace ElleRen.FastEditor.ElementBuilders;

class ErdEntityBuilder : ElementBuilder
{
    public ErdEntityBuilder(ErdEntity entity)
        : base(entity)
    { }

    protected override string BuildOther()
    {
        StringBuilder sb = new StringBuilder();

        sb.AppendLine("___");

        foreach (var attribute in ((ErdEntity)Element).Attributes)
        {
            sb.AppendLine(attribute.GetAttributeString(true, true));
        }

        return sb.ToString();
    }
}
