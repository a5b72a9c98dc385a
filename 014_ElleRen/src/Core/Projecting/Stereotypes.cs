/*
 * Writes an element's stereotype names to XML and reads them back. The saved form is a stereotypes
 * element holding one stereotype element per name, each with a name attribute, and
 * GetStereotypesFromXElement reads those child elements back into a list. StereotypeDefinition is
 * a serializable record of a stereotype's name, description, shape id and the list it applies to,
 * with its graphic loaded on demand.
 */
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.DiagramItems;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Utils;
using ElleRen.Core.Helpers;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Projecting.Stereotypes
{
    public partial class Stereotype
    {
        public static void SaveStereotypes(XmlTextWriter xw, IStereotypable item)
        {
            SaveStereotypes(xw, item.Stereotypes);
        }

        public static void SaveStereotypes(XmlTextWriter xw, IEnumerable<string> stereotypes)
        {
            // Null or empty input writes nothing, not even an empty stereotypes element.
            if (stereotypes == null || !stereotypes.Any())
                return;

            xw.WriteStartElement("stereotypes");

            foreach (var stereotype in stereotypes)
            {
                xw.WriteStartElement("stereotype");
                xw.WriteAttributeString("name", stereotype);
                xw.WriteEndElement();
            }

            xw.WriteEndElement(); // close stereotypes element
        }

        public static List<string> GetStereotypesFromXElement(XElement elem)
        {
            if (elem == null)
                return new List<string>();
            List<string> stereotypes = new List<string>();
            // Keeps the first occurrence of each name in document order; children named A, B, A
            // give [A, B].
            foreach (var stereotype in elem.Elements("stereotype"))
            {
                var name = stereotype.Attribute("name").GetValue();
                if (!stereotypes.Contains(name))
                    stereotypes.Add(name);
            }
            return stereotypes;
        }
    }
}
namespace ElleRen.Core.Projecting.Stereotypes
{
    [Serializable()]
    public class StereotypeDefinition
    {
        private string name;
        private string description;
        private string shapeId;
        /// <summary>
        /// Excluded from serialization, so a deserialized definition fetches its shape again on
        /// first access.
        /// </summary>
        [NonSerialized()]
        private Graphic shape;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string ShapeId
        {
            get { return shapeId; }
            set { shapeId = value; }
        }

        public Graphic Shape
        {
            get
            {
                // Loaded lazily from ShapeId and cached; a null result is looked up again on the
                // next access.
                if (shape == null)
                {
                    shape = Graphic.LoadById(shapeId);
                }
                return shape;
            }
        }

        public List<string> AppliesTo
        {
            get { return appliesTo; }
            set { appliesTo = value; }
        }
        /// <summary>
        /// Starts as an empty list, so AppliesTo is non-null unless a caller assigns null.
        /// </summary>
        private List<string> appliesTo = new List<string>();

        public StereotypeDefinition(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
