/*
 * Pairs a Name key with display Text; ToString returns only Text, so anything that renders items
 * through ToString shows Text while the key travels along with it.
 */
namespace GarreTix.Common.Utils
{
    public class NamedComboItem
    {
        private string name;
        private string text;

        public string Name
        {
            get => name;
            set => name = value;
        }

        public string Text
        {
            get => text;
            set => text = value;
        }

        public NamedComboItem(string name, string text)
        {
            this.name = name;
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
