/*
 * Describes a stereotype requirement by its name, which is positive unless stated otherwise, and
 * writes it out as a single XML stereotype element. The IsPositive flag defaults to true for both
 * the parameterless constructor and property-based setup.
 */
using System.Xml;

namespace ElleRen.Core.Generation.Templates
{
    public class StereotypeCondition
    {
        private bool isPositive = true;
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool IsPositive
        {
            get { return isPositive; }
            set { isPositive = value; }
        }

        public StereotypeCondition()
        {
        }

        public StereotypeCondition(string name, bool isPositive)
        {
            this.name = name;
            this.isPositive = isPositive;
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("stereotype");
            xw.WriteAttributeString("name", name);
            // Only a negative condition writes the condition attribute. A positive one emits the
            // name alone.
            if (!isPositive)
            {
                xw.WriteAttributeString("condition", "without");
            }
            xw.WriteEndElement();
        }
    }
}
