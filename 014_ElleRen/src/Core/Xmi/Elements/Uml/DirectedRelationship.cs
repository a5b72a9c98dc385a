/*
 * Holds a directed relationship element of an XMI model and moves it between XML and objects: its
 * source, target, related-element, owned-element and comment lists, plus a single owner. Each
 * static Load overload first asks the base XmiElement.Load for an existing IDirectedRelationship.
 * Only when that gives none does it build a new instance and fill it through LoadContent.
 * SaveContent writes the base content first, then each list and the owner, in the same order that
 * LoadContent reads them.
 */
using System.Collections.Generic;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class DirectedRelationship : XmiElement, IDirectedRelationship
    {
	    private IRedefinableElement _owner;
        public List<IRedefinableElement> Source { get { return _source; } set { _source = value; } }
        public List<IRedefinableElement> Target { get { return _target; } set { _target = value; } }
        public List<IRedefinableElement> RelatedElement { get { return _relatedElement; } set { _relatedElement = value; } }
        public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
        public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
        public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }

        /// <summary>
        /// These explicit interface members only forward to the public properties, so code holding
        /// an IRelationship or IElement reference reads and writes the same backing fields.
        /// </summary>
        List<IRedefinableElement> IRelationship.RelatedElement { get => RelatedElement; set => RelatedElement = value; }
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

        /// <summary>
        /// Field initializers run before the constructor body, so every list starts empty rather
        /// than null. LoadContent and the setters replace the list object instead of adding to it.
        /// </summary>
        private List<IRedefinableElement> _source = new List<IRedefinableElement>();
        private List<IRedefinableElement> _target = new List<IRedefinableElement>();
        private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        public DirectedRelationship(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
        }

        /// <summary>
        /// Looks up a member called name under parentXElem. If the base lookup finds nothing of
        /// this type and parentXElem has neither a child element nor an attribute called name, the
        /// result is null.
        /// </summary>
        public static IDirectedRelationship Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if(parentXElem == null)
                return null;

            IDirectedRelationship returnElement = XmiElement.Load(file, owner, parentXElem, name) as IDirectedRelationship;
            if (returnElement == null)
            {
                if(parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                returnElement = new DirectedRelationship(file, owner);
                // Only an attribute of that name exists, so its value is stored as a reference and
                // LoadContent is not run. A child element is parsed in full, and it wins when an
                // attribute of the same name is present too.
                if(parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    returnElement.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                    ((DirectedRelationship)returnElement).LoadContent(parentXElem.Element(name));
            }
            return returnElement;
        }

        /// <summary>
        /// Treats xelem itself as the element instead of looking up a named child. A null xelem
        /// gives null, and a new instance is built only when the base lookup returns no
        /// IDirectedRelationship.
        /// </summary>
        public static IDirectedRelationship Load(XmiFile file, XmiElement owner, XElement xelem)
        {
			if(xelem == null)
				return null;
            IDirectedRelationship returnElement = XmiElement.Load(file, owner, xelem) as IDirectedRelationship;
            if (returnElement == null)
            {
                returnElement = new DirectedRelationship(file, owner);
                ((DirectedRelationship)returnElement).LoadContent(xelem);
            }
            return returnElement;
        }

	    protected override void LoadContent(XElement xelem)
	    {
		    if(xelem == null)
			    return;

		    // Base content is read before the members below, each of which is loaded with this
		    // instance as its parent.
		    base.LoadContent(xelem);

		    Source = LoadList(File, this, xelem, "source", (@file, parent, elem) => RedefinableElement.Load(@file, parent, elem));
		    Target = LoadList(File, this, xelem, "target", (@file, parent, elem) => RedefinableElement.Load(@file, parent, elem));
		    RelatedElement = LoadList(File, this, xelem, "relatedElement", (@file, parent, elem) => RedefinableElement.Load(@file, parent, elem));
		    OwnedComment = LoadList(File, this, xelem, "ownedComment", (@file, parent, elem) => Comment.Load(@file, parent, elem));
		    OwnedElement = LoadList(File, this, xelem, "ownedElement", (@file, parent, elem) => RedefinableElement.Load(@file, parent, elem));
		    Owner = RedefinableElement.Load(File, this, xelem, "owner");
	    }

	    public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
		    SaveArray(xw, "source", Source);
		    SaveArray(xw, "target", Target);
		    SaveArray(xw, "relatedElement", RelatedElement);
		    SaveArray(xw, "ownedComment", OwnedComment);
		    SaveArray(xw, "ownedElement", OwnedElement);
		    // The owner is written only when set, so an element without one produces no owner
		    // entry.
		    if(Owner != null)
			    Owner.Save(xw, "owner");
	    }
    }
}
