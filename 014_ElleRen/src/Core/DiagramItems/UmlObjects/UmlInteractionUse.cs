/*
 * Models a UML interaction use: a reference to an interaction, either by a plain name or by an
 * object, with optional arguments, a return value, an attribute of a lifeline that receives the
 * result, and the lifelines the use covers. On load every object reference is stored as a
 * Placeholder holding only the saved Uid; BindToEntities must run afterwards to replace each
 * placeholder with the project's real element. GetInteractionUseString turns the stored parts into
 * the label text. Each property setter and list mutator calls MarkAsChanged when it alters state,
 * while loading and binding write the fields directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Placeholders;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.ProjectXml;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlInteractionUse : ModelElement<ConcreteUmlInteractionUse>, IUmlEntity, IBindableFromProject
    {
        /// <summary>
        /// Used for the label only when ReferencedInteraction is null; both may be set, and then
        /// the object's name wins.
        /// </summary>
        private string referencedInteractionName = null;
        [Comparable]
        public string ReferencedInteractionName
        {
            get { return referencedInteractionName; }
            set
            {
                if (referencedInteractionName != value)
                    MarkAsChanged();
                referencedInteractionName = value;
            }
        }

        private IUmlInteraction referencedInteraction = null;
        [Comparable(IsReference = true)]
        public IUmlInteraction ReferencedInteraction
        {
            get { return referencedInteraction; }
            set
            {
                if (referencedInteraction != value)
                    MarkAsChanged();
                referencedInteraction = value;
            }
        }

        /// <summary>
        /// After binding, this is looked up among the attributes of AttributeLifeline's classifier,
        /// so it depends on that lifeline.
        /// </summary>
        private IAttributeField attribute = null;
        [Comparable(IsReference = true)]
        public IAttributeField Attribute
        {
            get { return attribute; }
            set
            {
                if (attribute != value)
                    MarkAsChanged();
                attribute = value;
            }
        }

        /// <summary>
        /// Together with Attribute, forms the "lifeline.attribute = " prefix of the label; the
        /// prefix appears only when both are set.
        /// </summary>
        private IUmlLifeline attributeLifeline = null;
        [Comparable(IsReference = true)]
        public IUmlLifeline AttributeLifeline
        {
            get { return attributeLifeline; }
            set
            {
                if (attributeLifeline != value)
                    MarkAsChanged();
                attributeLifeline = value;
            }
        }

        private string returnValue = null;
        [Comparable]
        public string ReturnValue
        {
            get { return returnValue; }
            set
            {
                if (returnValue != value)
                    MarkAsChanged();
                returnValue = value;
            }
        }

        /// <summary>
        /// Arguments returns a read-only wrapper over this list; changes go through the methods
        /// below, and the comparison attribute names SetArguments as the way to write the whole
        /// list.
        /// </summary>
        private List<UmlInteractionUseArgument> arguments = new List<UmlInteractionUseArgument>();
        [Comparable(SetMethod = "SetArguments")]
        public IEnumerable<UmlInteractionUseArgument> Arguments
        {
            get { return arguments.AsReadOnly(); }
        }

        /// <summary>
        /// Exposed read-only like the arguments; SetCoveredLifelines writes the whole list.
        /// </summary>
        private List<IUmlLifeline> coveredLifelines = new List<IUmlLifeline>();
        [Comparable(SetMethod = "SetCoveredLifelines")]
        public IEnumerable<IUmlLifeline> CoveredLifelines
        {
            get { return coveredLifelines.AsReadOnly(); }
        }


        public override string TypeName
        {
            get { return "interaction-use"; }
        }

        public override bool IsContainer
        {
            get { return true; }
        }

        // default constructor required for xml de-serialization
        protected UmlInteractionUse()
        {
        }

        public UmlInteractionUse(Project project, string name)
            : base(project, name)
        {
        }

        public UmlInteractionUse(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Gives this instance fresh, empty lists, dropping any arguments and covered lifelines it
        /// held before.
        /// </summary>
        public override void InitializeLists()
        {
            base.InitializeLists();
            arguments = new List<UmlInteractionUseArgument>();
            coveredLifelines = new List<IUmlLifeline>();
        }

        public override ConcreteUmlInteractionUse CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlInteractionUse(this, bounds);
        }

        /// <summary>
        /// Writes each optional attribute only when it has a value, so a use with nothing set saves
        /// as an empty "interaction-use" element.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("interaction-use");

            // Null, empty or whitespace-only names are all skipped, so such a name loads back as
            // absent.
            if (!String.IsNullOrWhiteSpace(referencedInteractionName))
                xw.WriteAttributeString("referenced-interaction", referencedInteractionName);

            // Object references are saved by Uid only; the referenced elements are stored
            // elsewhere and reconnected through BindToEntities.
            if (referencedInteraction != null)
                xw.WriteAttributeString("referenced-interaction-ref", referencedInteraction.Uid);

            if (!String.IsNullOrWhiteSpace(returnValue))
                xw.WriteAttributeString("return-value", returnValue);

            if (attributeLifeline != null)
                xw.WriteAttributeString("attribute-lifeline-ref", attributeLifeline.Uid);

            if (attribute != null)
                xw.WriteAttributeString("attribute-ref", attribute.Uid);

            // Each argument writes its own XML; the "arguments" wrapper is left out entirely when
            // the list is empty.
            if (arguments.Count > 0)
            {
                xw.WriteStartElement("arguments");
                foreach (var arg in arguments)
                    arg.Save(xw);
                xw.WriteEndElement();
            }

            if (coveredLifelines.Count > 0)
            {
                xw.WriteStartElement("covered-lifelines");
                foreach (var lifeline in coveredLifelines)
                {
                    // Each covered lifeline becomes <lifeline ref="uid"/> inside
                    // "covered-lifelines".
                    xw.WriteStartElement("lifeline");
                    xw.WriteAttributeString("ref", lifeline.Uid);
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
            }

            xw.WriteEndElement();
        }

        /// <summary>
        /// When the "interaction-use" child is missing, nothing is changed. Fields are set
        /// directly, without MarkAsChanged.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
            var detailElem = elem.Element("interaction-use");
            if (detailElem != null)
            {
                referencedInteractionName = XmlUtils.GetValue(detailElem.Attribute("referenced-interaction"));
                // The null checks below treat a null value as an absent reference; a present Uid
                // becomes a Placeholder until BindToEntities resolves it.
                string referencedInteractionUid = XmlUtils.GetValue(detailElem.Attribute("referenced-interaction-ref"));
                if (referencedInteractionUid != null)
                    referencedInteraction = new Placeholder(referencedInteractionUid);

                returnValue = XmlUtils.GetValue(detailElem.Attribute("return-value"));

                string attributeLifelineRef = XmlUtils.GetValue(detailElem.Attribute("attribute-lifeline-ref"));
                if (attributeLifelineRef != null)
                    attributeLifeline = new Placeholder(attributeLifelineRef);

                string attributeRef = XmlUtils.GetValue(detailElem.Attribute("attribute-ref"));
                if (attributeRef != null)
                    attribute = new Placeholder(attributeRef);

                var argsElem = detailElem.Element("arguments");
                if (argsElem != null)
                {
                    // Loaded arguments are appended to whatever the list already holds; the list
                    // is not cleared first.
                    foreach (var argElem in argsElem.Elements("argument"))
                    {
                        var arg = UmlInteractionUseArgument.FromXElement(argElem);
                        arguments.Add(arg);
                    }
                }

                var coveredLifelinesElem = detailElem.Element("covered-lifelines");
                if (coveredLifelinesElem != null)
                {
                    var lifelinesRefs = coveredLifelinesElem.Elements("lifeline");
                    foreach (var lRef in lifelinesRefs)
                    {
                        // Every "lifeline" element becomes a placeholder, keeping document order,
                        // which binding later replaces index by index.
                        var lifeline = new Placeholder(XmlUtils.GetValue(lRef.Attribute("ref")));
                        coveredLifelines.Add(lifeline);
                    }
                }
            }
        }

        /// <summary>
        /// For lifeline "l1", attribute "x", interaction "Login", arguments a and b, and return
        /// value "bool", the result is "l1.x = Login(a, b) : bool".
        /// </summary>
        public string GetInteractionUseString()
        {
            // With neither a name nor an object reference, the element's own Name is the whole
            // label.
            if (referencedInteractionName == null && referencedInteraction == null)
                return Name;

            StringBuilder sb = new StringBuilder();

            if (attributeLifeline != null && attribute != null)
            {
                sb.Append(attributeLifeline.Name);
                sb.Append(".");
                sb.Append(attribute.Name);
                sb.Append(" = ");
            }

            if (referencedInteraction != null)
                sb.Append(referencedInteraction.Name);
            else
                sb.Append(referencedInteractionName);

            if (arguments.Count > 0)
            {
                sb.Append("(");
                foreach (var argument in arguments)
                {
                    sb.Append(argument.ToString());
                    sb.Append(", ");
                }
                // Drops the ", " left after the last argument; this runs only when at least one
                // argument was appended.
                sb.Remove(sb.Length - 2, 2);
                sb.Append(")");
            }

            // Whitespace-only return values are left out, matching how SaveDetail skips them.
            if (!String.IsNullOrWhiteSpace(returnValue))
            {
                sb.Append(" : ");
                sb.Append(returnValue);
            }

            return sb.ToString();
        }


        /// <summary>
        /// Clearing marks a change only if there were arguments, and each added argument marks one,
        /// so setting an empty list on an empty element changes nothing.
        /// </summary>
        public void SetArguments(IEnumerable<UmlInteractionUseArgument> arguments)
        {
            ClearArguments();
            AddArguments(arguments);
        }

        public void AddArguments(IEnumerable<UmlInteractionUseArgument> arguments)
        {
            foreach (var argument in arguments)
                AddArgument(argument);
        }
        /// <summary>
        /// No duplicate check: the same argument can be added more than once.
        /// </summary>
        public void AddArgument(UmlInteractionUseArgument argument)
        {
            MarkAsChanged();
            this.arguments.Add(argument);
        }

        /// <summary>
        /// Removes only the first matching entry and marks a change only if the argument was
        /// present.
        /// </summary>
        public void RemoveArgument(UmlInteractionUseArgument argument)
        {
            if (arguments.Contains(argument))
            {
                MarkAsChanged();
                this.arguments.Remove(argument);
            }
        }
        public void ClearArguments()
        {
            if (arguments.Count > 0)
            {
                MarkAsChanged();
                arguments.Clear();
            }
        }


        /// <summary>
        /// Same clear-then-add pattern as SetArguments, applied to covered lifelines.
        /// </summary>
        public void SetCoveredLifelines(IEnumerable<IUmlLifeline> lifelines)
        {
            ClearCoveredLifelines();
            AddCoveredLifelines(lifelines);
        }

        public void AddCoveredLifelines(IEnumerable<IUmlLifeline> lifelines)
        {
            foreach (var lifeline in lifelines)
                AddCoveredLifeline(lifeline);
        }
        /// <summary>
        /// Like AddArgument, this accepts duplicates and always marks a change.
        /// </summary>
        public void AddCoveredLifeline(IUmlLifeline lifeline)
        {
            MarkAsChanged();
            coveredLifelines.Add(lifeline);
        }

        public void RemoveCoveredLifeline(IUmlLifeline lifeline)
        {
            if (coveredLifelines.Contains(lifeline))
            {
                MarkAsChanged();
                coveredLifelines.Remove(lifeline);
            }
        }
        public void ClearCoveredLifelines()
        {
            if (coveredLifelines.Count > 0)
            {
                MarkAsChanged();
                coveredLifelines.Clear();
            }
        }


        /// <summary>
        /// Returns false at the first reference that cannot be found; references bound before that
        /// point keep their real elements and later ones stay placeholders. It returns true once
        /// every step has passed.
        /// </summary>
        public bool BindToEntities(Project project)
        {
            // The interaction is looked up with GetDiagramById, while the lifelines below are
            // looked up as model elements across all repositories.
            if (referencedInteraction is Placeholder)
            {
                // bind to project item
                var interaction = project.GetDiagramById(referencedInteraction.Uid) as IUmlInteraction;

                // If the lookup finds nothing and the Uid is null, the reference becomes null
                // instead of failing the bind.
                if (interaction == null && referencedInteraction.Uid != null)
                {
                    // if referenced to a project item, which was not found
                    return false;
                }
                else
                {
                    // or placeholder or project item refenced by null
                    referencedInteraction = interaction;
                }
            }

            // Bound before the attribute because the attribute is resolved through this lifeline's
            // classifier.
            if (attributeLifeline is Placeholder)
            {
                var lifeline = project.FindModelElementInAllRepositories(attributeLifeline.Uid) as IUmlLifeline;
                if (lifeline == null && attributeLifeline.Uid != null)
                    return false;
                else
                    attributeLifeline = lifeline;  
            }

            if (attribute is Placeholder)
            {
                // If the lifeline is still a placeholder or null, or its classifier has no
                // attributes, the attribute stays a placeholder and binding still returns true.
                if (!(attributeLifeline is Placeholder) && attributeLifeline != null)
                {
                    if (attributeLifeline.ClassifierReference is IElementWithAttributes)
                    {
                        // Matches by Uid among the classifier's attributes and takes the first
                        // hit.
                        var attr = ((IElementWithAttributes)attributeLifeline.ClassifierReference).Attributes.FirstOrDefault(x => x.Uid == attribute.Uid);
                        if (attr == null && attribute.Uid != null)
                            return false;
                        else
                            attribute = attr;
                    }
                }
            }

            // Replaces each placeholder in place, so the list keeps its length and order; entries
            // that are already real lifelines are left as they are.
            for (int i = 0; i < coveredLifelines.Count; i++)
            {
                var coveredLifeline = coveredLifelines[i];
                if (coveredLifeline is Placeholder)
                {
                    var lifeline = project.FindModelElementInAllRepositories(coveredLifeline.Uid) as IUmlLifeline;
                    if (lifeline == null && coveredLifeline.Uid != null)
                        return false;     
                    else
                        coveredLifelines[i] = lifeline;
                }
            }

            return true;
        }
    }
}
