/*
 * Models a behavior-tree node that carries free-text fields (behavior, component, label, tag,
 * traceability link), an operator and a traceability status, and writes them to project XML and
 * reads them back. On load, the component and traceability-link references are kept only as id
 * strings. BindToEntities must run afterwards, once the project's elements exist, to turn those
 * ids into ModelElement references. Edits through SetField update the text, and for component and
 * traceability link they also take a memento and drop the resolved reference when the new text no
 * longer matches that element's name.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using ElleRen.Core.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Mementos;

namespace ElleRen.Core.DiagramItems.BehaviorTrees
{
    [Serializable]
    public abstract class Node : ModelElement, IBindableFromProject
    {
        private string behavior;
        private string component;
        /// <summary>
        /// Holds the uid read from XML until BindToEntities resolves it. SetField never changes it,
        /// and SaveDetail writes componentReference's Uid instead, so after a save and reload it
        /// reflects whatever reference was attached at save time.
        /// </summary>
        private string componentRef;
        private ModelElement componentReference;
        private string label;
        private NodeOperator nodeOperator;
        private string tag;
        private string traceabilityLink;
        /// <summary>
        /// Same role as componentRef, for the traceability-link reference.
        /// </summary>
        private string traceabilityLinkRef;
        private ModelElement traceabilityLinkReference;
        private TraceabilityStatus traceabilityStatus;

        public abstract string BehaviorTypeStartSymbol { get; }
        public abstract string BehaviorTypeEndSymbol { get; }

        public string Behavior
        {
            get { return behavior; }
            set { behavior = value; }
        }
        public string Component
        {
            get { return component; }
            set { component = value; }
        }
        public ModelElement ComponentReference
        {
            get { return componentReference; }
            set { componentReference = value; }
        }
        public string Label
        {
            get { return label; }
            set { label = value; }
        }
        public NodeOperator NodeOperator
        {
            get { return nodeOperator; }
            set { nodeOperator = value; }
        }
        public string Tag
        {
            get { return tag; }
            set { tag = value; }
        }
        public string TraceabilityLink
        {
            get { return traceabilityLink; }
            set { traceabilityLink = value; }
        }
        public ModelElement TraceabilityLinkReference
        {
            get { return traceabilityLinkReference; }
            set { traceabilityLinkReference = value; }
        }
        public string TagText
        {
            // The tag is followed by a space and the status symbol only when a status is set. For
            // example, tag "R1" with a status whose symbol is S gives "R1 S". A null Tag
            // concatenates as empty, giving just " S".
            get { return Tag + (this.TraceabilityStatus != null ? " " + this.TraceabilityStatus.Symbol : ""); }
        }
        public TraceabilityStatus TraceabilityStatus
        {
            get { return traceabilityStatus; }
            set { traceabilityStatus = value; }
        }
        public string BehaviorText
        {
            // A null Behavior concatenates as an empty string, so the result is then just the two
            // subclass symbols side by side.
            get { return BehaviorTypeStartSymbol + Behavior + BehaviorTypeEndSymbol; }
        }

        protected Node() { }
        public Node(Project project, string name) : base(project, name) { }
        public Node(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Everything goes inside one node element: operator, status, link and component as
        /// attributes, and behavior, label and tag as child elements. Null fields are left out
        /// entirely. References are written as their Uid so that SetDetailsFromXElement and
        /// BindToEntities can match them by id.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("node");

            if (nodeOperator != null)
            {
                xw.WriteAttributeString("operator", nodeOperator.Name);
            }
            if (traceabilityStatus != null)
            {
                xw.WriteAttributeString("traceability-status", traceabilityStatus.Name);
            }
            if (traceabilityLink != null)
            {
                xw.WriteAttributeString("traceability-link", traceabilityLink);
            }
            if (traceabilityLinkReference != null)
            {
                xw.WriteAttributeString("traceability-link-ref", traceabilityLinkReference.Uid);
            }
            if (component != null)
            {
                xw.WriteAttributeString("component", component);
            }
            if (componentReference != null)
            {
                xw.WriteAttributeString("component-ref", componentReference.Uid);
            }

            if (behavior != null)
            {
                xw.WriteElementString("behavior", behavior);
            }
            if (label != null)
            {
                xw.WriteElementString("label", label);
            }
            if (tag != null)
            {
                xw.WriteElementString("tag", tag);
            }

            xw.WriteEndElement();
        }


        protected override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            XElement nodeElem = elem.Element("node");
            // Without a node child, every field keeps its current value.
            if (nodeElem == null) return;

            nodeOperator = NodeOperator.GetByName(XmlUtils.GetValue(nodeElem.Attribute("operator")));
            traceabilityStatus = TraceabilityStatus.GetByName(XmlUtils.GetValue(nodeElem.Attribute("traceability-status")));
            traceabilityLink = XmlUtils.GetValue(nodeElem.Attribute("traceability-link"));
            // Only the id string is stored here; traceabilityLinkReference stays untouched until
            // BindToEntities looks the id up.
            traceabilityLinkRef = XmlUtils.GetValue(nodeElem.Attribute("traceability-link-ref"));
            component = XmlUtils.GetValue(nodeElem.Attribute("component"));
            componentRef = XmlUtils.GetValue(nodeElem.Attribute("component-ref"));
            behavior = XmlUtils.GetValue(nodeElem.Element("behavior"));
            label = XmlUtils.GetValue(nodeElem.Element("label"));
            tag = XmlUtils.GetValue(nodeElem.Element("tag"));
        }

        /// <summary>
        /// Returns true for the five field names handled here. Any other name is passed to the base
        /// class, which then sets both the result and the memento.
        /// </summary>
        public override bool SetField(DiagramItemField field, string newValue, out BasicMemento dependantChangeMemento)
        {
            switch (field.Name)
            {
                case "Behavior":
                    this.Behavior = newValue;
                    dependantChangeMemento = null;
                    return true;

                case "Component":
                    this.Component = newValue;
                    // The memento is taken after the new text is assigned but before the reference
                    // may be cleared below.
                    dependantChangeMemento = BehaviorTreeComponentMemento.SaveState(this);

                    // if the name is changed then the mapping will become unresolved
                    if (this.componentReference != null && this.component != this.componentReference.Name)
                    {
                        // The comparison is exact, case-sensitive string equality. For example, a
                        // reference named "Door" is dropped if the text becomes "door".
                        this.componentReference = null;
                    }
                    return true;

                case "Label":
                    this.Label = newValue;
                    dependantChangeMemento = null;
                    return true;

                case "Tag":
                    this.Tag = newValue;
                    dependantChangeMemento = null;
                    return true;

                case "TraceabilityLink":
                    this.TraceabilityLink = newValue;
                    // Same ordering as for Component: the text is set first, then the memento is
                    // taken, then the reference may be cleared.
                    dependantChangeMemento = BehaviorTreeTraceabilityLinkMemento.SaveState(this);

                    // if the name is changed then the mapping will become unresolved
                    if (this.traceabilityLinkReference != null && this.traceabilityLink != this.traceabilityLinkReference.Name)
                    {
                        this.traceabilityLinkReference = null;
                    }
                    return true;

                default:
                    return base.SetField(field, newValue, out dependantChangeMemento);
            }
        }

        /// <summary>
        /// Attaches any resolved references and returns true if any references were able to be resolved.
        /// </summary>
        public bool BindToEntities(Project project)
        {
            // Each id is resolved on its own. An id that cannot be found leaves the existing
            // reference unchanged and does not affect the other lookup.
            bool resolvedAtLeastOne = false;

            if (traceabilityLinkRef != null)
            {
                ModelElement me = project.GetModelElementById(traceabilityLinkRef, false);
                if (me != null)
                {
                    traceabilityLinkReference = me;
                    resolvedAtLeastOne = true;
                }
            }

            if (componentRef != null)
            {
                ModelElement me = project.GetModelElementById(componentRef, false);
                if (me != null)
                {
                    componentReference = me;
                    resolvedAtLeastOne = true;
                }
            }

            // True if either lookup succeeded. False when both ids are null or neither is found in
            // the project.
            return resolvedAtLeastOne;
        }
    }
}
