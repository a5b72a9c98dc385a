using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>
    /// How an activity repeats; the kinds of loop (standard, multi-instance) derive from it.
    /// </summary>
    [Serializable]
    public abstract class BpmnLoopCharacteristics
    {
        protected BpmnLoopCharacteristics(IBpmnActivity owner)
        {
            Owner = owner;
        }

        /// <summary>The activity that repeats.</summary>
        public IBpmnActivity Owner { get; set; }

        /// <summary>Writes the loop as a "loop" element with its kind and the values that are set.</summary>
        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("loop");
            SaveAttributes(xw);
            xw.WriteEndElement();
        }

        protected abstract void SaveAttributes(XmlTextWriter xw);

        protected abstract void LoadAttributes(XElement loop);

        /// <summary>The loop that Save wrote in the activity's element, or null where it has none.</summary>
        public static BpmnLoopCharacteristics Load(IBpmnActivity owner, XElement elem)
        {
            XElement loop = elem.Element("loop");
            BpmnLoopCharacteristics result = SimXmlReader.GetValue(loop?.Attribute("kind")) switch
            {
                BpmnStandardLoopCharacteristics.Kind => new BpmnStandardLoopCharacteristics(owner),
                BpmnMultiInstanceLoopCharacteristics.Kind => new BpmnMultiInstanceLoopCharacteristics(owner),
                _ => null,
            };
            result?.LoadAttributes(loop);
            return result;
        }

        protected static void WriteAttribute(XmlTextWriter xw, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
                xw.WriteAttributeString(name, value);
        }
    }
}
