using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Crc
{
    /// <summary>
    /// One responsibility written on a CRC card: a line of text.
    /// </summary>
    [Serializable]
    public class CrcResponsibility
    {
        public string Text { get; set; }

        /// <summary>
        /// The card (a CrcCard) that the responsibility stands on.
        /// </summary>
        public INamedItem Card { get; private set; }

        public CrcResponsibility(INamedItem card, string text)
        {
            Card = card;
            Text = text;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
