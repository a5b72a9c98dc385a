/*
 * Renders a CRC card after the shared header as two sections, each opened by a "___" line. The
 * first holds the superclass as ">Name", each subclass as "<Name", and the responsibilities one
 * per line. The second lists the collaborator names one per line.
 */
using System.Text;
using ElleRen.Core.DiagramItems.Crc;

namespace ElleRen.FastEditor.ElementBuilders;

class CrcCardBuilder : ElementBuilder
{
    public CrcCardBuilder(CrcCard crcCard)
        : base(crcCard)
    { }

    protected override string BuildOther()
    {
        StringBuilder sb = new StringBuilder();

        var crcCard = (CrcCard)Element;

        sb.AppendLine("___");

        if (crcCard.SuperClass != null)
            sb.AppendLine(">" + crcCard.SuperClass.Name);

        foreach (CrcCollaborator subClass in crcCard.SubClasses)
            sb.AppendLine("<" + subClass.Name);

        foreach (CrcResponsibility responsibility in crcCard.Responsibilities)
        {
            // Responsibilities are written through their string conversion, not through a name
            // property.
            sb.Append(responsibility);
            sb.AppendLine();
        }

        sb.AppendLine("___");

        foreach (CrcCollaborator collaborator in crcCard.Collaborators)
        {
            sb.Append(collaborator.Name);
            sb.AppendLine();
        }

        return sb.ToString();
    }
}
