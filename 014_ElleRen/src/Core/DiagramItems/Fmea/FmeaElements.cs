// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Fmea;

    /// <summary>
    /// One row of a failure mode analysis. It holds text fields, four enum ratings and an optional
    /// link to the analysed model element. The row is written as a single "failure-mode" element,
    /// with one attribute per field that is set.
    /// </summary>
    [Serializable]
    public class FailureMode : ModelElement<global::ElleRen.Core.DiagramItems.Fmea.ConcreteFailureMode>
    {
        public const string ElementTypeName = "fmea-failure-mode";

        public override string TypeName => ElementTypeName;

        protected FailureMode() { }

        public FailureMode(Project project, string name) : base(project, name) { }

        public FailureMode(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Fmea.ConcreteFailureMode CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Fmea.ConcreteFailureMode(this, bounds);

        /// <summary>
        /// Cached target of the link. While it is null, the getter tries to resolve itemRef.
        /// </summary>
        private ModelElementBase item;
        /// <summary>
        /// Id of the linked element as read from the file. It is kept until the element is found or
        /// Item is set directly.
        /// </summary>
        private string itemRef;

        /// <summary>The analysed element, when the row names one from the model; else ItemName holds its text.</summary>
        public ModelElementBase Item
        {
            get
            {
                // Resolution runs only when nothing is cached, an id is known and the row belongs
                // to a project. If the lookup gives null, item stays null and itemRef is kept, so
                // the next get tries again.
                if (item == null && itemRef != null && Project != null)
                    item = Project.GetModelElementById(itemRef, false)?.Base;
                return item;
            }
            // Setting Item drops any pending id. Setting it to null therefore removes the link
            // entirely, and SaveDetail then writes no item-ref.
            set { item = value; itemRef = null; OnPropertyChanged(value); }
        }

        public string ItemName { get; set; }
        public string PotentialCause { get; set; }
        public string FailureLocalEffects { get; set; }
        public string NextHigherLevelEffect { get; set; }
        public string SystemLevelEndEffect { get; set; }
        public string DetectionDormancyPeriod { get; set; }
        public string Evidence { get; set; }
        public string Mitigation { get; set; }
        public Severity Severity { get; set; }
        public OccurenceProbability OccurenceProbability { get; set; }
        public DetectionProbability DetectionProbability { get; set; }
        public RiskLevel RiskLevel { get; set; }
        /// <summary>The row's place in the analysis table.</summary>
        public int OrderIndex { get; set; }

        /// <summary>Severity times occurrence times detection, 0 while one of them is unset.</summary>
        public int RiskPreferenceNumber => (int)Severity * (int)OccurenceProbability * (int)DetectionProbability;

        /// <summary>
        /// Text attributes that are null are skipped. The four enums are always written by name.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("failure-mode");
            xw.WriteAttributeString("order", OrderIndex.ToString());
            // A resolved element wins: its model's Uid is written. If the lookup found nothing,
            // the unresolved id read from the file is written back, so a link to an element that
            // is not found is not lost on save.
            if (Item?.Model != null) xw.WriteAttributeString("item-ref", Item.Model.Uid);
            else if (itemRef != null) xw.WriteAttributeString("item-ref", itemRef);
            if (ItemName != null) xw.WriteAttributeString("item", ItemName);
            if (PotentialCause != null) xw.WriteAttributeString("cause", PotentialCause);
            if (FailureLocalEffects != null) xw.WriteAttributeString("local-effects", FailureLocalEffects);
            if (NextHigherLevelEffect != null) xw.WriteAttributeString("next-level-effect", NextHigherLevelEffect);
            if (SystemLevelEndEffect != null) xw.WriteAttributeString("end-effect", SystemLevelEndEffect);
            if (DetectionDormancyPeriod != null) xw.WriteAttributeString("dormancy", DetectionDormancyPeriod);
            if (Evidence != null) xw.WriteAttributeString("evidence", Evidence);
            if (Mitigation != null) xw.WriteAttributeString("mitigation", Mitigation);
            xw.WriteAttributeString("severity", Severity.ToString());
            xw.WriteAttributeString("occurence", OccurenceProbability.ToString());
            xw.WriteAttributeString("detection", DetectionProbability.ToString());
            xw.WriteAttributeString("risk", RiskLevel.ToString());
            xw.WriteEndElement();
        }

        /// <summary>
        /// Reads back what SaveDetail writes. Absent text attributes become null.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            XElement details = elem?.Element("failure-mode");
            // With no "failure-mode" child, the method returns and every field keeps its current
            // value.
            if (details == null) return;
            // A missing or non-numeric order reads as 0.
            OrderIndex = int.TryParse((string)details.Attribute("order"), out int order) ? order : 0;
            itemRef = (string)details.Attribute("item-ref");
            // Clears the cache so that the next read of Item resolves the newly loaded id.
            item = null;
            ItemName = (string)details.Attribute("item");
            PotentialCause = (string)details.Attribute("cause");
            FailureLocalEffects = (string)details.Attribute("local-effects");
            NextHigherLevelEffect = (string)details.Attribute("next-level-effect");
            SystemLevelEndEffect = (string)details.Attribute("end-effect");
            DetectionDormancyPeriod = (string)details.Attribute("dormancy");
            Evidence = (string)details.Attribute("evidence");
            Mitigation = (string)details.Attribute("mitigation");
            // Enum.TryParse sets its out value to default on failure, so a missing or unknown name
            // yields the enum's zero value. A rating read that way makes RiskPreferenceNumber 0.
            // For example, a missing "severity" gives severity 0, and 0 × 3 × 4 = 0.
            Enum.TryParse((string)details.Attribute("severity"), out Severity severity);
            Severity = severity;
            Enum.TryParse((string)details.Attribute("occurence"), out OccurenceProbability occurence);
            OccurenceProbability = occurence;
            Enum.TryParse((string)details.Attribute("detection"), out DetectionProbability detection);
            DetectionProbability = detection;
            Enum.TryParse((string)details.Attribute("risk"), out RiskLevel risk);
            RiskLevel = risk;
        }
    }

    /// <summary>
    /// Diagram shape for a failure mode row. It draws as ConcreteEntity does and writes no
    /// diagram-level details, since everything is saved on FailureMode.
    /// </summary>
    [Serializable]
    public class ConcreteFailureMode : ConcreteEntity<global::ElleRen.Core.DiagramItems.Fmea.FailureMode>
    {
        protected ConcreteFailureMode() { }

        public ConcreteFailureMode(global::ElleRen.Core.DiagramItems.Fmea.FailureMode item) : base(item) { }

        public ConcreteFailureMode(global::ElleRen.Core.DiagramItems.Fmea.FailureMode item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
