/*
 * Holds a SysML requirement stereotype read from an XMI element: a text, an identifier, and lists
 * of linked requirements and named elements. The static Load overloads either reuse what the
 * shared XmiElement loader returns or build a new instance. LoadContent fills every field from an
 * attribute or child element of the source XElement, handing each nested item to the loader of its
 * own type with this object as parent. SaveContent writes the same keys back in the same order
 * after the base stereotype content, so a loaded requirement can be written out again through an
 * XmlTextWriter.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements.Uml;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Sysml
{
    /// <summary>
    /// Every list field starts as an empty list, so the list properties return an empty list rather
    /// than null until a setter or LoadContent replaces the whole list object.
    /// </summary>
    public class AbstractRequirement : XmiStereotype, ElleRen.Core.Xmi.Elements.Sysml.IAbstractRequirement, IXmiElement
    {
        ElleRen.Core.Xmi.Elements.Uml.INamedElement _base_NamedElement;
        List<ElleRen.Core.Xmi.Elements.Sysml.IAbstractRequirement> _derived = new List<ElleRen.Core.Xmi.Elements.Sysml.IAbstractRequirement>();
        List<ElleRen.Core.Xmi.Elements.Sysml.IAbstractRequirement> _derivedFrom = new List<ElleRen.Core.Xmi.Elements.Sysml.IAbstractRequirement>();
        /// <summary>
        /// The requirement identifier is stored under the key "id", not "reqId", in both
        /// LoadContent and SaveContent.
        /// </summary>
        string _reqId;
        List<ElleRen.Core.Xmi.Elements.Sysml.IAbstractRequirement> _master = new List<ElleRen.Core.Xmi.Elements.Sysml.IAbstractRequirement>();
        List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> _refinedBy = new List<ElleRen.Core.Xmi.Elements.Uml.INamedElement>();
        List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> _satisfiedBy = new List<ElleRen.Core.Xmi.Elements.Uml.INamedElement>();
        string _text;
        List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> _tracedTo = new List<ElleRen.Core.Xmi.Elements.Uml.INamedElement>();
        List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> _verifiedBy = new List<ElleRen.Core.Xmi.Elements.Uml.INamedElement>();

        public ElleRen.Core.Xmi.Elements.Uml.INamedElement Base_NamedElement
        {
            get { return _base_NamedElement; }
            set { _base_NamedElement = value; }
        }

        public List<IAbstractRequirement> Derived
        {
            get { return _derived; }
            set { _derived = value; }
        }

        public List<IAbstractRequirement> DerivedFrom
        {
            get { return _derivedFrom; }
            set { _derivedFrom = value; }
        }

        public string ReqId
        {
            get { return _reqId; }
            set { _reqId = value; }
        }

        public List<IAbstractRequirement> Master
        {
            get { return _master; }
            set { _master = value; }
        }

        public List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> RefinedBy
        {
            get { return _refinedBy; }
            set { _refinedBy = value; }
        }

        public List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> SatisfiedBy
        {
            get { return _satisfiedBy; }
            set { _satisfiedBy = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> TracedTo
        {
            get { return _tracedTo; }
            set { _tracedTo = value; }
        }

        public List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> VerifiedBy
        {
            get { return _verifiedBy; }
            set { _verifiedBy = value; }
        }

        public AbstractRequirement(XmiFile file, XmiElement parent) : base(file, parent)
        {
        }

        /// <summary>
        /// Looks up the member called name under parentElem through the shared XmiElement loader.
        /// The result is returned only when it is an AbstractRequirement; if the loader finds
        /// nothing or finds another type, this overload returns null and builds no instance of its
        /// own.
        /// </summary>
        public new static IAbstractRequirement Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            if (parentElem == null)
                return null;
            return XmiElement.Load(file, owner, parentElem, name) as Sysml.AbstractRequirement;
        }

        /// <summary>
        /// Each nested requirement in LoadContent's lists is loaded through this overload. When the
        /// shared loader yields nothing of this type, a new instance owned by owner is created and
        /// filled from xelem, so a non-null xelem always gives a non-null result.
        /// </summary>
        public new static IAbstractRequirement Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            AbstractRequirement newInstance = XmiElement.Load(file, owner, xelem) as Sysml.AbstractRequirement;
            if (newInstance == null)
            {
                newInstance = new AbstractRequirement(file, owner);
                newInstance.LoadContent(xelem);
            }
            return newInstance;
        }

        protected override void LoadContent(XElement xelem)
        {
            // The base stereotype reads its own part first; each line below then sets one property
            // of this type from its own key.
            base.LoadContent(xelem);
            this.Base_NamedElement = NamedElement.Load(this.File, this, xelem, "base_NamedElement");
            // Derived, DerivedFrom and Master nest recursively: every entry goes through
            // AbstractRequirement.Load with this requirement as its parent.
            this.Derived = XmiElement.LoadList<IAbstractRequirement>(this.File, this, xelem, "derived", (file, parent, elem) => AbstractRequirement.Load(file, parent, elem));
            this.DerivedFrom = XmiElement.LoadList<IAbstractRequirement>(this.File, this, xelem, "derivedFrom", (file, parent, elem) => AbstractRequirement.Load(file, parent, elem));
            // GetAttributeOrElementValue accepts the value either as an attribute or as a child
            // element, but SaveContent always writes it back as a child element.
            this.ReqId = XmlUtils.GetAttributeOrElementValue(xelem, "id");
            this.Master = XmiElement.LoadList<IAbstractRequirement>(this.File, this, xelem, "master", (file, parent, elem) => AbstractRequirement.Load(file, parent, elem));
            this.RefinedBy = XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.INamedElement>(this.File, this, xelem, "refinedBy", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.NamedElement.Load(file, parent, elem));
            this.SatisfiedBy = XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.INamedElement>(this.File, this, xelem, "satisfiedBy", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.NamedElement.Load(file, parent, elem));
            this.Text = XmlUtils.GetAttributeOrElementValue(xelem, "text");
            this.TracedTo = XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.INamedElement>(this.File, this, xelem, "tracedTo", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.NamedElement.Load(file, parent, elem));
            this.VerifiedBy = XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.INamedElement>(this.File, this, xelem, "verifiedBy", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.NamedElement.Load(file, parent, elem));
        }

        public override void SaveContent(XmlTextWriter xw)
        {
            // Base content comes first, then each property in the order and under the key that
            // LoadContent reads it. A null Base_NamedElement is skipped; a non-null one must
            // implement IXmiElement, or the cast throws InvalidCastException.
            base.SaveContent(xw);
            ((IXmiElement)Base_NamedElement)?.Save(xw, "base_NamedElement");
            SaveArray(xw, "derived", Derived);
            SaveArray(xw, "derivedFrom", DerivedFrom);
            // A null identifier produces no element at all rather than an empty one; the text
            // below follows the same rule.
            if (_reqId != null)
                xw.WriteElementString("id", _reqId);
            SaveArray(xw, "master", Master);
            SaveArray(xw, "refinedBy", RefinedBy);
            SaveArray(xw, "satisfiedBy", SatisfiedBy);
            if (_text != null)
                xw.WriteElementString("text", _text);
            SaveArray(xw, "tracedTo", TracedTo);
            SaveArray(xw, "verifiedBy", VerifiedBy);
        }
    }
}
