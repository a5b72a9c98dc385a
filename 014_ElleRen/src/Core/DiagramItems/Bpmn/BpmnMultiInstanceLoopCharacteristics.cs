using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>A multi-instance loop: the activity runs as several instances, one after another or in parallel.</summary>
    [Serializable]
    public class BpmnMultiInstanceLoopCharacteristics : BpmnLoopCharacteristics
    {
        public BpmnMultiInstanceLoopCharacteristics(IBpmnActivity owner) : base(owner) { }

        /// <summary>Whether the instances run one after another rather than in parallel.</summary>
        public bool IsSequential { get; set; }

        /// <summary>The expression giving the number of instances.</summary>
        public string LoopCardinality { get; set; }

        /// <summary>The expression that, once true, ends the remaining instances.</summary>
        public string CompletionCondition { get; set; }

        internal const string Kind = "multi-instance";

        protected override void SaveAttributes(XmlTextWriter xw)
        {
            xw.WriteAttributeString("kind", Kind);
            if (IsSequential)
                xw.WriteAttributeString("sequential", SimXmlWriter.BooleanToString(IsSequential));
            WriteAttribute(xw, "cardinality", LoopCardinality);
            WriteAttribute(xw, "completion-condition", CompletionCondition);
        }

        protected override void LoadAttributes(XElement loop)
        {
            IsSequential = SimXmlReader.GetBoolean(loop.Attribute("sequential"));
            LoopCardinality = SimXmlReader.GetValue(loop.Attribute("cardinality"));
            CompletionCondition = SimXmlReader.GetValue(loop.Attribute("completion-condition"));
        }
    }
}
