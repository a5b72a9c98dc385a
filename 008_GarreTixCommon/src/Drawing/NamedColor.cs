using System.Drawing;

namespace GarreTix.Common.Drawing
{
    /// <summary>
    /// A colour of a palette with the name it is shown under (empty when it has none).
    /// </summary>
    public class NamedColor
    {
        public string Name { get; set; }
        public Color Color { get; set; }

        public NamedColor(string name, Color color)
        {
            Name = name;
            Color = color;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
