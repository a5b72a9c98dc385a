/*
 * Defines the CRC card diagram type, identified as crc-cards, whose constructors both name the new
 * diagram with the project's default diagram name.
 */
using ElleRen.Projecting;

namespace ElleRen.Diagrams.Other
{
    public class CrcCardDiagram : Diagram
    {
        public override string TypeName
        {
            get { return "crc-cards"; }
        }

        public CrcCardDiagram(Model model) : base(model)
        {
            Name = model.Project.GetDefaultNameForDiagram(this);
        }

        public CrcCardDiagram(Model model, string id) : base(model, id)
        {
            Name = model.Project.GetDefaultNameForDiagram(this);
        }
    }
}
