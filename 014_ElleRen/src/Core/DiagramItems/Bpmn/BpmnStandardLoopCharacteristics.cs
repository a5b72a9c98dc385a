using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>A standard loop: the activity repeats while its condition holds, at most LoopMaximum times (0: no limit).</summary>
    [Serializable]
    public class BpmnStandardLoopCharacteristics : BpmnLoopCharacteristics
    {
        public BpmnStandardLoopCharacteristics(IBpmnActivity owner) : base(owner) { }

        public string LoopCondition { get; set; }

        public int LoopMaximum { get; set; }

        /// <summary>Whether the condition is tested before each run (a while loop) rather than after it.</summary>
        public bool TestBefore { get; set; }

        internal const string Kind = "standard";

        protected override void SaveAttributes(XmlTextWriter xw)
        {
            xw.WriteAttributeString("kind", Kind);
            WriteAttribute(xw, "condition", LoopCondition);
            if (LoopMaximum != 0)
                xw.WriteAttributeString("maximum", LoopMaximum.ToString(CultureInfo.InvariantCulture));
            if (TestBefore)
                xw.WriteAttributeString("test-before", SimXmlWriter.BooleanToString(TestBefore));
        }

        protected override void LoadAttributes(XElement loop)
        {
            LoopCondition = SimXmlReader.GetValue(loop.Attribute("condition"));
            LoopMaximum = Parsers.ParseNullableIntInvariant(SimXmlReader.GetValue(loop.Attribute("maximum"))) ?? 0;
            TestBefore = SimXmlReader.GetBoolean(loop.Attribute("test-before"));
        }
    }
}
