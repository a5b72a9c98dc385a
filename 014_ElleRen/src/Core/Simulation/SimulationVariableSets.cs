/*
 * Keeps one shared list of named variable sets, each holding tagged values. The list is read from
 * the profile's simulation-variable-sets file the first time Default is used, and Save writes it
 * back. Load reads each "set" element under the root, and Save writes the same shape, so whatever
 * Save writes, Load can read back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Simulation
{
    /// <summary>
    /// A named set of simulation variables that elements without their own values take.
    /// </summary>
    public class SimulationVariableSet
    {
        public string Name { get; set; }

        public List<TaggedValue> Variables { get; } = new List<TaggedValue>();

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The simulation variable sets of the application profile, loaded once and saved to its file.
    /// </summary>
    public class SimulationVariableSets : List<SimulationVariableSet>
    {
        private static SimulationVariableSets defaultSets;

        /// <summary>
        /// Load runs only while the cached list is null. After that every caller gets the same
        /// instance, and changes made to it are what Save writes.
        /// </summary>
        public static SimulationVariableSets Default => defaultSets ??= Load();

        private static GarreTixPath FilePath =>
            ApplicationProfile.Default.GetStandardFilePath(ApplicationProfileFileKind.SimulationVariableSets, ApplicationProfile.Default.CommonDataMode);

        private static SimulationVariableSets Load()
        {
            SimulationVariableSets sets = new SimulationVariableSets();
            string text = ApplicationProfile.Default.LoadTextFile(FilePath, false);
            // A missing or blank file gives an empty list instead of an XML parse error.
            if (string.IsNullOrWhiteSpace(text))
                return sets;
            foreach (XElement element in XDocument.Parse(text).Root.Elements("set"))
            {
                // A set element without a name attribute gives a null Name, because the explicit
                // cast of a missing attribute yields null.
                SimulationVariableSet set = new SimulationVariableSet { Name = (string)element.Attribute("name") };
                set.Variables.AddRange(TaggedValue.TaggedValuesFromXElement(element));
                sets.Add(set);
            }
            return sets;
        }

        /// <summary>
        /// Writes the shared Default list, not the instance it is called on. If nothing has loaded
        /// Default yet, Save loads it first.
        /// </summary>
        public static void Save()
        {
            using XmlTextWriter writer = ApplicationProfile.Default.GetXmlTextWriter(FilePath);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement("simulation-variable-sets");
            foreach (SimulationVariableSet set in Default)
            {
                writer.WriteStartElement("set");
                // A null Name is written as an empty attribute.
                writer.WriteAttributeString("name", set.Name ?? "");
                TaggedValue.SaveTaggedValues(writer, set.Variables);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }
    }
}
