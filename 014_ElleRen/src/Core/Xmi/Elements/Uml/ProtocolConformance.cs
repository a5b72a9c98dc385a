/*
 * Models a UML protocol conformance that is read from and written to XMI, linking a general and a
 * specific protocol state machine together with the relationship and ownership lists. The static
 * Load overloads first try XmiElement.Load and cast its result. Only when that gives no
 * IProtocolConformance do they build a new instance, either as a reference taken from an attribute
 * or by parsing a child element through LoadContent. LoadContent fills each property under a fixed
 * XMI name, and SaveContent writes the same names back after the base content, so the two must
 * stay in step.
 */
using System.Xml.Linq;
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class ProtocolConformance : XmiElement, IProtocolConformance
    {
		public IProtocolStateMachine GeneralMachine { get; set; }
		public IProtocolStateMachine SpecificMachine { get; set; }
		/// <summary>
		/// The list fields start empty, so a newly constructed instance exposes empty lists rather
		/// than null until LoadContent replaces them with what LoadList returns.
		/// </summary>
		private List<IRedefinableElement> _source = new List<IRedefinableElement>();
		public List<IRedefinableElement> Source { get => _source; set => _source = value; }
		private List<IRedefinableElement> _target = new List<IRedefinableElement>();
		public List<IRedefinableElement> Target { get => _target; set => _target = value; }
		private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();
		public List<IRedefinableElement> RelatedElement { get => _relatedElement; set => _relatedElement = value; }
		private List<IComment> _ownedComment = new List<IComment>();
		public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
		private IRedefinableElement _owner;
		public IRedefinableElement Owner { get => _owner; set => _owner = value; }

		/// <summary>
		/// These explicit interface members forward to the public properties, so the interface view
		/// and the class view share the same backing fields.
		/// </summary>
		List<IRedefinableElement> IDirectedRelationship.Source { get => Source; set => Source = value; }
		List<IRedefinableElement> IDirectedRelationship.Target { get => Target; set => Target = value; }
		List<IRedefinableElement> IRelationship.RelatedElement { get => RelatedElement; set => RelatedElement = value; }
		List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
		List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
		IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

		/// <summary>
		/// The constructor is internal, so outside code obtains instances through the Load
		/// overloads; it stamps the element kind on every instance however it was loaded.
		/// </summary>
		internal ProtocolConformance(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			this.XmiType = Elements.XmiType.UmlProtocolConformance;
		}

        /// <summary>
        /// For name "generalMachine", a child element of that name is parsed in full, while an
        /// attribute of that name alone turns the new instance into a reference; when both exist,
        /// the child element wins.
        /// </summary>
        public static IProtocolConformance Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }
            var result = XmiElement.Load(file, owner, parentXElem, name) as IProtocolConformance;
            if (result == null)
            {
                // When neither an element nor an attribute of that name exists, null is returned
                // and the optional property stays unset.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }

                result = new ProtocolConformance(file, owner);
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    result.SetReferenceFromAttribute(
                        XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((ProtocolConformance)result).LoadContent(parentXElem.Element(name));
                }
            }
            return result;
        }

        /// <summary>
        /// This overload takes an element that has already been located, so it does no name check
        /// and always builds an instance when the base lookup gives none.
        /// </summary>
        public static IProtocolConformance Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }
            var result = XmiElement.Load(file, owner, xelem) as IProtocolConformance;
            if (result == null)
            {
                result = new ProtocolConformance(file, owner);
                ((ProtocolConformance)result).LoadContent(xelem);
            }
            return result;
        }

        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
            {
                return;
            }

            // Base content is loaded first, so inherited data is in place before the children,
            // which take this instance as their parent, are loaded.
            base.LoadContent(xelem);

			GeneralMachine = ProtocolStateMachine.Load(File, this, xelem, "generalMachine");
			SpecificMachine = ProtocolStateMachine.Load(File, this, xelem, "specificMachine");
			Source = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "source", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Target = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "target", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			RelatedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "relatedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

        /// <summary>
        /// The write order mirrors LoadContent, and a null single-valued property is skipped
        /// through ?., so no element is written for it.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            base.SaveContent(xw);
            
			((IXmiElement)GeneralMachine)?.Save(xw, "generalMachine");
			((IXmiElement)SpecificMachine)?.Save(xw, "specificMachine");
			SaveArray(xw, "source", Source);
			SaveArray(xw, "target", Target);
			SaveArray(xw, "relatedElement", RelatedElement);
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			((IXmiElement)Owner)?.Save(xw, "owner");
        }
    }
}
