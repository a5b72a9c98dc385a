/*
 * Renders a CRC card in the fast editor's text format. After the inherited stereotype and name
 * lines it writes a "___" separator, the superclass prefixed with ">", each subclass prefixed with
 * "<", and the responsibilities. It then writes a second separator and the collaborators, one per
 * line.
 */
using System.Linq;
using System.Text;
using ElleRen.Core.DiagramItems.Crc;

namespace ElleRen.FastEditor.ElementBuilders
{
    class CrcCardBuilder : ElementBuilder
    {

        public CrcCardBuilder(CrcCard crcCard) : base(crcCard) { }

        protected override string BuildOther()
        {
            StringBuilder sb = new StringBuilder();
            CrcCard card = (CrcCard)this.Element;
            sb.AppendLine("___");
            // When no superclass is set, no ">" line is written, so the responsibilities follow
            // the separator directly.
            if (card.SuperClass != null)
            {
                sb.AppendLine(">" + card.SuperClass.Name);
            }

            foreach (CrcCollaborator subClass in card.SubClasses)
            {
                sb.AppendLine("<" + subClass.Name);
            }

            foreach (CrcResponsibility responsibility in card.Responsibilities)
            {
                // The responsibility object itself is appended, not its Name, so its string form
                // decides the text of the line.
                sb.Append(responsibility);
                sb.AppendLine();
            }

            sb.AppendLine("___");
            foreach (CrcCollaborator collaborator in card.Collaborators)
            {
                sb.Append(collaborator.Name);
                sb.AppendLine();
            }

            return sb.ToString();
        }
    }
}
