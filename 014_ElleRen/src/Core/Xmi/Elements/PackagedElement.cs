/*
 * Builds a tree of packaged elements from XMI and writes it back. Load reads the common XMI data,
 * the abstract flag and the single and list-valued references. One pass over the children then
 * turns each recognised name into an owned part with this element as owner. Further passes recurse
 * into packagedElement and nestedClassifier children and load generalizations, so one call on the
 * root loads a whole package hierarchy. Save writes the tree depth-first as nested packagedElement
 * elements.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements
{
    /// <summary>
    /// Derives from XmiElement directly rather than OwnedElement, so a packaged element carries no
    /// owner link.
    /// </summary>
    public class PackagedElement : XmiElement
    {
        /// <summary>
        /// Parts created by the name dispatch in Load, kept in document order; Save writes them
        /// after all references.
        /// </summary>
        List<OwnedElement> ownedElements = new List<OwnedElement>();
        /// <summary>
        /// Child packagedElement elements, each loaded recursively as a full PackagedElement.
        /// </summary>
        List<PackagedElement> nestedElements = new List<PackagedElement>();
        /// <summary>
        /// Filled from nestedClassifier children by the same recursive Load used for nested
        /// packages.
        /// </summary>
        List<PackagedElement> containedElements = new List<PackagedElement>();
        List<Generalization> generalizations = new List<Generalization>();
        List<Reference> memberEnds = new List<Reference>();
        bool? isAbstract;
        Reference operation;
        Reference signal;
        /// <summary>
        /// Unlike the other lists this one has no initializer; Load always assigns it, and Save
        /// passes it to SaveReferenceElements as it is.
        /// </summary>
        List<Reference> clientDependency;
        Reference client;
        Reference supplier;

        /// <summary>
        /// Save writes one reference element per entry, using the key as the element name, after
        /// the fixed references.
        /// </summary>
        Dictionary<string, Reference> otherReferences = new Dictionary<string, Reference>();

        public List<OwnedElement> OwnedElements
        {
            get { return ownedElements; }
            set { ownedElements = value; }
        }

        public List<PackagedElement> NestedElements
        {
            get { return nestedElements; }
            set { nestedElements = value; }
        }

        public List<PackagedElement> ContainedElements
        {
            get { return containedElements; }
            set { containedElements = value; }
        }

        public List<Generalization> Generalizations
        {
            get { return generalizations; }
            set { generalizations = value; }
        }

        public List<Reference> MemberEnds
        {
            get { return memberEnds; }
            set { memberEnds = value; }
        }

        public bool? IsAbstract
        {
            get { return isAbstract; }
            set { isAbstract = value; }
        }

        public Reference Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        public Reference Signal
        {
            get { return signal; }
            set { signal = value; }
        }

        public List<Reference> ClientDependency
        {
            get { return clientDependency; }
            set { clientDependency = value; }
        }

        public Reference Client
        {
            get { return client; }
            set { client = value; }
        }

        public Reference Supplier
        {
            get { return supplier; }
            set { supplier = value; }
        }

        public Dictionary<string, Reference> OtherReferences
        {
            get { return otherReferences; }
            set { otherReferences = value; }
        }

        public PackagedElement(XmiFile file) : base(file)
        {
        }

        public static PackagedElement Load(XmiFile file, XElement xelem)
        {
            PackagedElement pe = new PackagedElement(file);

            XmiElement.LoadCommon(pe, xelem);

            pe.isAbstract = xelem.GetAttributeOrElementValue("isAbstract", "").GetBoolean();
            pe.operation = Reference.LoadFromParent(file, xelem, "operation");
            pe.signal = Reference.LoadFromParent(file, xelem, "signal");
            // Both clientDependency and memberEnd accept either a space-separated id attribute or
            // repeated child elements, so "e1 e2" yields two references.
            pe.clientDependency = Reference.LoadReferenceArray(file, xelem, "clientDependency").ToList();
            pe.client = Reference.LoadFromParent(file, xelem, "client");
            pe.supplier = Reference.LoadFromParent(file, xelem, "supplier");
            pe.memberEnds = Reference.LoadReferenceArray(file, xelem, "memberEnd").ToList();

            // Names are compared as full XNames, and a plain string converts to a name with no
            // namespace, so only unqualified children match. Names not listed, including
            // packagedElement and nestedClassifier, are skipped here and handled by the passes
            // below.
            foreach (XElement elem in xelem.Elements())
            {
                // The loaders that return null for a null XElement, such as those for ownedEnd,
                // ownedOperation and ownedRule, always get an existing child here, so those
                // branches never add null.
                if (elem.Name == "ownedAttribute")
                    pe.ownedElements.Add(OwnedAttribute.Load(file, pe, elem));
                else if (elem.Name == "ownedOperation")
                    pe.ownedElements.Add(OwnedOperation.Load(file, pe, elem));
                else if (elem.Name == "ownedComment")
                    pe.ownedElements.Add(OwnedComment.Load(file, pe, elem));
                else if (elem.Name == "ownedEnd")
                    pe.ownedElements.Add(OwnedEnd.Load(file, pe, elem));
                else if (elem.Name == "ownedLiteral")
                    pe.ownedElements.Add(OwnedLiteral.Load(file, pe, elem));
                else if (elem.Name == "ownedRule")
                    pe.ownedElements.Add(OwnedRule.Load(file, pe, elem));
                else if (elem.Name == "ownedUseCase")
                    pe.ownedElements.Add(OwnedUseCase.Load(file, pe, elem));
                else if (elem.Name == "ownedBehavior")
                    pe.ownedElements.Add(OwnedBehavior.Load(file, pe, elem));
                else if (elem.Name == "ownedConnector")
                    pe.ownedElements.Add(OwnedConnector.Load(file, pe, elem));
                else if (elem.Name == "extend")
                    pe.ownedElements.Add(Extend.Load(file, pe, elem));
                else if (elem.Name == "extensionPoint")
                    pe.ownedElements.Add(ExtensionPoint.Load(file, pe, elem));
                else if (elem.Name == "include")
                    pe.ownedElements.Add(Include.Load(file, pe, elem));
                else if (elem.Name == "region")
                    pe.ownedElements.Add(Region.Load(file, pe, elem));
                else if (elem.Name == "node")
                    pe.ownedElements.Add(Node.Load(file, pe, elem));
                else if (elem.Name == "group")
                    pe.ownedElements.Add(Group.Load(file, pe, elem));
                else if (elem.Name == "edge")
                    pe.ownedElements.Add(Edge.Load(file, pe, elem));
                else if (elem.Name == "connectionPoint")
                    pe.ownedElements.Add(ConnectionPoint.Load(file, pe, elem));
            }
            // Recursion depth follows the nesting of packagedElement elements; each child is
            // loaded completely, with its own children, before the next sibling.
            foreach (XElement elem in xelem.Elements("packagedElement"))
            {
                pe.nestedElements.Add(Load(file, elem));
            }
            foreach (XElement elem in xelem.Elements("nestedClassifier"))
            {
                pe.containedElements.Add(Load(file, elem));
            }
            // Generalizations are read in a separate pass, so document order between kinds is not
            // kept across the separate lists.
            foreach (XElement elem in xelem.Elements("generalization"))
            {
                pe.generalizations.Add(Generalization.Load(file, pe, elem));
            }
            return pe;
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("packagedElement");
            base.Save(xw);
            if (isAbstract != null)
                xw.WriteElementString("isAbstract", isAbstract.Value.BooleanToString());
            // References are written first, in a fixed order that does not depend on their order
            // in the source.
            SaveReferenceElement(xw, "operation", operation);
            SaveReferenceElement(xw, "signal", signal);
            SaveReferenceElements(xw, "clientDependency", clientDependency);
            SaveReferenceElement(xw, "client", client);
            SaveReferenceElement(xw, "supplier", supplier);
            SaveReferenceElements(xw, "memberEnd", memberEnds);
            foreach (var kv in otherReferences)
                SaveReferenceElement(xw, kv.Key, kv.Value);
            // Owned parts come first, then nested packages, then generalizations, keeping the
            // order of items within each list.
            foreach (var o in this.ownedElements)
                o.Save(xw);
            foreach (var p in nestedElements)
                p.Save(xw);
            foreach (var g in generalizations)
                g.Save(xw);
            xw.WriteEndElement();
        }
    }
}
