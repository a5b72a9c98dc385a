/*
 * Model side of a template binding, a dependency that also keeps a list of template parameter
 * substitutions. Loading takes two steps. SetDetailsFromXElement only keeps the raw "substitution"
 * XML elements, and ReplacePlaceholders later turns them into substitution objects once ToItem is
 * an IUmlClassifier whose template parameters can be searched. Each substitution is saved as the
 * uid of its formal parameter, the uid of its actual element and an optional literal value, and
 * any part that is null is left out of the file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A template binding: the bound classifier (at the start) takes the template classifier (at
    /// the end) with its template parameters substituted.
    /// </summary>
    [Serializable]
    public class UmlTemplateBinding : UmlDependency<ConcreteUmlTemplateBinding>
    {
        /// <summary>
        /// These are the resolved substitutions, exposed read-only and replaced as a whole by
        /// SetSubstitutions.
        /// </summary>
        private readonly List<UmlTemplateParameterSubstitution> substitutions = new List<UmlTemplateParameterSubstitution>();
        /// <summary>
        /// These are the raw substitution elements waiting for ReplacePlaceholders; [NonSerialized]
        /// keeps them out of the object's serialized form.
        /// </summary>
        [NonSerialized]
        private List<XElement> unresolvedSubstitutions = new List<XElement>();

        protected UmlTemplateBinding()
        {
        }

        public UmlTemplateBinding(Project project, string name) : base(project, name)
        {
        }

        public UmlTemplateBinding(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "template-binding"; }
        }

        public IReadOnlyList<UmlTemplateParameterSubstitution> Substitutions
        {
            get { return substitutions.AsReadOnly(); }
        }

        public void SetSubstitutions(IEnumerable<UmlTemplateParameterSubstitution> newSubstitutions)
        {
            // This always marks a change, even when the new list equals the old one.
            MarkAsChanged();
            substitutions.Clear();
            substitutions.AddRange(newSubstitutions);
        }

        public override ConcreteUmlTemplateBinding CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlTemplateBinding(this);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            foreach (var substitution in substitutions)
            {
                xw.WriteStartElement("substitution");
                // A null Formal or Actual saves no attribute, so on loading it stays null.
                if (substitution.Formal != null) xw.WriteAttributeString("formal-ref", substitution.Formal.Uid);
                if (substitution.Actual != null) xw.WriteAttributeString("actual-ref", substitution.Actual.Uid);
                if (substitution.ActualValue != null) xw.WriteAttributeString("actual-value", substitution.ActualValue);
                xw.WriteEndElement();
            }
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Only the elements are kept, because finding a formal needs the template classifier,
            // which may not be resolved yet.
            unresolvedSubstitutions = elem.Elements("substitution").ToList();
        }

        /// <summary>
        /// Once the template classifier is known, the saved substitutions find their formal among
        /// its template parameters and their actual in the project.
        /// </summary>
        public override void ReplacePlaceholders()
        {
            base.ReplacePlaceholders();
            // With nothing pending, this returns at once; if ToItem is not an IUmlClassifier yet,
            // the pending elements are kept for a later call.
            if (unresolvedSubstitutions.Count == 0 || !(ToItem is IUmlClassifier template)) return;
            foreach (XElement elem in unresolvedSubstitutions)
            {
                string formalRef = (string)elem.Attribute("formal-ref");
                string actualRef = (string)elem.Attribute("actual-ref");
                // Each substitution is added to the existing list. A formal uid not found among
                // the template's parameters leaves Formal null, and a missing actual-ref leaves
                // Actual null without a lookup.
                substitutions.Add(new UmlTemplateParameterSubstitution
                {
                    Formal = template.TemplateParameters.Select(x => x.TemplateParameter).FirstOrDefault(x => x.Uid == formalRef),
                    Actual = string.IsNullOrEmpty(actualRef) ? null : Project.FindModelElementInAllRepositories(actualRef),
                    ActualValue = (string)elem.Attribute("actual-value")
                });
            }
            // The pending list is cleared so a second call does not add the same substitutions
            // again.
            unresolvedSubstitutions.Clear();
        }
    }
}
