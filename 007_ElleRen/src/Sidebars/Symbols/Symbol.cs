/*
 * Holds one symbol character with either a Font or only a font family name. The parameterless
 * constructor and settable properties let serialization rebuild it.
 */
using System.Drawing;

namespace ElleRen.Sidebars.Symbols
{
    [System.Serializable]//do not delete
    public class Symbol
    {
        public Symbol()
        {
        }

        public Symbol(Font font, string character)
        {
            Font = font;
            Character = character;
        }

        public Symbol(string familyName, string character)
        {
            FamilyName = familyName;
            Character = character;
        }

        public string Character { get; set; }
        public Font Font { get; set; }
        public string FamilyName { get; set; }
    }
}
