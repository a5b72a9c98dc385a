/*
 * A compensation trigger keeps its activity either as an object or, after loading, as an id that
 * the Activity getter looks up through the owner's project and then caches. Save writes
 * "wait-for-completion" only when it is false. Load restores true when the attribute is absent, so
 * the default round-trips.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Bpmn.EventDefinitions
{
    /// <summary>A compensation trigger: the activity to compensate (all of them when none is named).</summary>
    [Serializable]
    public class CompensateEventDefinition : EventDefinition
    {
        private IBpmnActivity activity;
        private string activityUid;

        public CompensateEventDefinition(BpmnEvent owner) : base(owner) { }

        public IBpmnActivity Activity
        {
            // While the lookup finds nothing, activity stays null and activityUid is kept, so a
            // later read tries again.
            get => activity = Resolve(activity, activityUid);
            set { activity = value; activityUid = null; }
        }

        /// <summary>Whether the throwing event waits until the compensation has completed.</summary>
        public bool WaitForCompletion { get; set; } = true;

        protected override string Kind => "compensate";

        public override string GetTypeName() => "Compensate";

        public override string GetStringDefinition() => Activity?.Name ?? string.Empty;

        protected override void SaveAttributes(XmlTextWriter xw)
        {
            // Reading Activity resolves the id first; with no activity, WriteAttribute writes
            // nothing.
            WriteAttribute(xw, "activity", Activity?.Uid);
            if (!WaitForCompletion) xw.WriteAttributeString("wait-for-completion", SimXmlWriter.BooleanToString(false));
        }

        protected override void LoadAttributes(XElement elem)
        {
            activityUid = SimXmlReader.GetValue(elem.Attribute("activity"));
            // A missing attribute means true.
            WaitForCompletion = elem.Attribute("wait-for-completion") == null || SimXmlReader.GetBoolean(elem.Attribute("wait-for-completion"));
        }
    }
}
