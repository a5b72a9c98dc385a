using System.Xml;
using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// An occurrence covers at most one lifeline, while the fragment interface expects a list of
	/// them; the explicit Covered below converts between the two.
	/// </summary>
	public class OccurrenceSpecification : XmiElement, IOccurrenceSpecification
	{
		private ILifeline _covered;

		public ILifeline Covered
		{
			get { return _covered; }
			set { _covered = value; }
		}

		private List<IGeneralOrdering> _toAfter = new List<IGeneralOrdering>();

		/// <summary>
		/// The setter replaces the list reference and accepts null. LoadContent always assigns a
		/// new list here, so callers holding the old list stop seeing updates.
		/// </summary>
		public List<IGeneralOrdering> ToAfter
		{
			get { return _toAfter; }
			set { _toAfter = value; }
		}

		private List<IGeneralOrdering> _toBefore = new List<IGeneralOrdering>();

		public List<IGeneralOrdering> ToBefore
		{
			get { return _toBefore; }
			set { _toBefore = value; }
		}

		#region Implementation of IInteractionFragment

		/// <summary>
		/// (select)  The InteractionFragment that nearest encloses this fragment. It may be null, which means that this fragment is directly owned by the Interaction.
		/// </summary>
		private IInteraction _enclosingInteraction;

		/// <summary>
		/// (select)  The InteractionFragment that nearest encloses this fragment. It may be null, which means that this fragment is directly owned by the Interaction.
		/// </summary>
		public IInteraction EnclosingInteraction
		{
			get { return _enclosingInteraction; }
			set { _enclosingInteraction = value; }
		}

		/// <summary>
		/// (select)  The InteractionOperand that nearest encloses this fragment. It may be null, which means that this fragment is directly owned by the InteractionOperand.
		/// </summary>
		private IInteractionOperand _enclosingOperand;

		/// <summary>
		/// (select)  The InteractionOperand that nearest encloses this fragment. It may be null, which means that this fragment is directly owned by the InteractionOperand.
		/// </summary>
		public IInteractionOperand EnclosingOperand
		{
			get { return _enclosingOperand; }
			set { _enclosingOperand = value; }
		}

		/// <summary>
		/// The general ordering relationships contained in this fragment.
		/// </summary>
		private List<IGeneralOrdering> _generalOrdering = new List<IGeneralOrdering>();

		/// <summary>
		/// The general ordering relationships contained in this fragment.
		/// </summary>
		public List<IGeneralOrdering> GeneralOrdering
		{
			get { return _generalOrdering; }
			set { _generalOrdering = value; }
		}

		/// <summary>
		/// Exposes the single covered lifeline as a list. The getter builds a new list on every
		/// call, so adding to or removing from the returned list never changes Covered. When
		/// Covered is null the list still has one element, which is null.
		/// </summary>
		List<ILifeline> IInteractionFragment.Covered
		{
			get { return new List<ILifeline>{Covered}; }
			// Only the first lifeline is kept and any others are dropped. An empty list sets
			// Covered to null, and a null list makes FirstOrDefault throw ArgumentNullException.
			set { Covered = value.FirstOrDefault(); }
		}

		/// <summary>
		/// Explicit interface members simply forward to the public properties, so both views share
		/// the same backing fields.
		/// </summary>
		IInteraction IInteractionFragment.EnclosingInteraction
		{
			get { return EnclosingInteraction; }
			set { EnclosingInteraction = value; }
		}

		IInteractionOperand IInteractionFragment.EnclosingOperand
		{
			get { return EnclosingOperand; }
			set { EnclosingOperand = value; }
		}

		List<IGeneralOrdering> IInteractionFragment.GeneralOrdering
		{
			get { return this.GeneralOrdering; }
			set { this.GeneralOrdering = value; }
		}
		#endregion

		#region Implementation of INamedElement

		/// <summary>
		/// The ClientDependency association identifies the Dependency relationships from this NamedElement.
		/// </summary>
		private List<IDependency> _clientDependency = new List<IDependency>();

		/// <summary>
		/// The ClientDependency association identifies the Dependency relationships from this NamedElement.
		/// </summary>
		public List<IDependency> ClientDependency
		{
			get { return _clientDependency; }
			set { _clientDependency = value; }
		}

		/// <summary>
		/// (derived)  An optional pointer to a StringExpression that derives the name of this element.
		/// </summary>
		private IStringExpression _nameExpression;

		/// <summary>
		/// (derived)  An optional pointer to a StringExpression that derives the name of this element.
		/// </summary>
		public IStringExpression NameExpression
		{
			get { return _nameExpression; }
			set { _nameExpression = value; }
		}

		/// <summary>
		/// (derived)  Specifies the namespace that owns the NamedElement.
		/// </summary>
		private INamespace _namespace;

		/// <summary>
		/// (derived)  Specifies the namespace that owns the NamedElement.
		/// </summary>
		public INamespace Namespace
		{
			get { return _namespace; }
			set { _namespace = value; }
		}

		/// <summary>
		/// (derived)  A name which allows the NamedElement to be identified within a hierarchy of nested Namespaces. It is constructed from the names of the containing namespaces starting at the root of the hierarchy and ending with the name of the NamedElement itself.
		/// </summary>
		private string _qualifiedName;

		/// <summary>
		/// (derived)  A name which allows the NamedElement to be identified within a hierarchy of nested Namespaces. It is constructed from the names of the containing namespaces starting at the root of the hierarchy and ending with the name of the NamedElement itself.
		/// </summary>
		public string QualifiedName
		{
			get { return _qualifiedName; }
			set { _qualifiedName = value; }
		}

		/// <summary>
		/// Determines the visibility of the NamedElement.
		/// </summary>
		private VisibilityKind _visibility;

		/// <summary>
		/// Determines the visibility of the NamedElement.
		/// </summary>
		public VisibilityKind Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
		}

		string INamedElement.Name
		{
			get { return Name; }
			set { Name = value; }
		}

		IStringExpression INamedElement.NameExpression
		{
			get { return NameExpression; }
			set { NameExpression = value; }
		}

		List<IDependency> INamedElement.ClientDependency
		{
			get { return ClientDependency; }
			set { ClientDependency = value; }
		}

		INamespace INamedElement.Namespace
		{
			get { return this.Namespace; }
			set { this.Namespace = value; }
		}

		string INamedElement.QualifiedName
		{
			get { return QualifiedName; }
			set { QualifiedName = value; }
		}

		VisibilityKind INamedElement.Visibility
		{
			get { return Visibility; }
			set { Visibility = value; }
		}

		#endregion

		#region Implementation of IElement
		/// <summary>
		/// The Comments owned by this element.
		/// </summary>
		private List<IComment> _ownedComment = new List<IComment>();

		/// <summary>
		/// The Comments owned by this element.
		/// </summary>
		public List<IComment> OwnedComment
		{
			get { return _ownedComment; }
			set { _ownedComment = value; }
		}

		/// <summary>
		/// (subsets ownedMember) The Elements owned by this element.
		/// </summary>
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

		/// <summary>
		/// (subsets ownedMember) The Elements owned by this element.
		/// </summary>
		public List<IRedefinableElement> OwnedElement
		{
			get { return _ownedElement; }
			set { _ownedElement = value; }
		}

		/// <summary>
		/// (subsets owner) The Element that owns this element.
		/// </summary>
		private IRedefinableElement _owner;

		/// <summary>
		/// (subsets owner) The Element that owns this element.
		/// </summary>
		public IRedefinableElement Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		List<IComment> IElement.OwnedComment
		{
			get { return OwnedComment; }
			set { OwnedComment = value; }
		}

		List<IRedefinableElement> IElement.OwnedElement
		{
			get { return OwnedElement; }
			set { OwnedElement = value; }
		}

		IRedefinableElement IElement.Owner
		{
			get { return Owner; }
			set { Owner = value; }
		}
		#endregion

		/// <summary>
		/// Internal, so instances are created only through Load. XmiType is set here so the base
		/// class can identify the element kind.
		/// </summary>
		internal OccurrenceSpecification(XmiFile file, XmiElement parent) : base(file, parent)
		{
			XmiType = XmiType.UmlOccurrenceSpecification;
		}

		/// <summary>
		/// Reads the child element or attribute called name under parentXElem. An element that is
		/// already loaded is returned as it is, so shared references resolve to one instance.
		/// </summary>
		public new static IOccurrenceSpecification Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
			{
				return null;
			}

			IOccurrenceSpecification elem = XmiElement.Load(file, owner, parentXElem, name) as IOccurrenceSpecification;

			if (elem == null)	//	Element not already loaded
			{
				// If there is neither a child element nor an attribute with this name, the result
				// is null and no instance is created.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
				{
					return null;
				}
				elem = new OccurrenceSpecification(file, owner);
				// An attribute alone is treated as a reference to an element defined elsewhere.
				// When a child element is present it always wins, even if an attribute with the
				// same name also exists.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				{
					elem.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
				}
				else
					((OccurrenceSpecification)elem).LoadContent(parentXElem.Element(name));
			}
			return elem;
		}

		/// <summary>
		/// Unlike the overload above, this one looks for no name: xelem itself is the element's
		/// content. A new instance is created whenever none is already loaded.
		/// </summary>
		public new static IOccurrenceSpecification Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
			{
				return null;
			}

			IOccurrenceSpecification elem = XmiElement.Load(file, owner, xelem) as IOccurrenceSpecification;

			if (elem == null)	//	Element not already loaded
			{
				elem = new OccurrenceSpecification(file, owner);
				((OccurrenceSpecification)elem).LoadContent(xelem);
			}
			return elem;
		}

		/// <summary>
		/// Runs the base class load first, then every property. Lists and references are assigned
		/// outright, so this replaces any values read before instead of merging with them. A null
		/// xelem leaves the object untouched.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
			{
				return;
			}

			//	From NamedElement
			base.LoadContent(xelem);

			//	From NamedElement (10/27/2010 12:25:23 PM) <covered>
			Covered = Lifeline.Load(File, this, xelem, "covered");

			//	From GeneralOrdering (12/6/2010 8:34:37 AM) <toAfter>
			ToAfter = XmiElement.LoadList<IGeneralOrdering>(File, this, xelem, "toAfter",
					(XmiFile file, XmiElement parent, XElement elem) => {return ElleRen.Core.Xmi.Elements.Uml.GeneralOrdering.Load(file, parent, elem); });

			//	From GeneralOrdering (12/6/2010 8:35:56 AM) <toBefore>
			ToBefore = XmiElement.LoadList<IGeneralOrdering>(File, this, xelem, "toBefore",
					(XmiFile file, XmiElement parent, XElement elem) => {return ElleRen.Core.Xmi.Elements.Uml.GeneralOrdering.Load(file, parent, elem); });

			//	From InteractionFragment (12/3/2010 11:29:40 AM) <enclosingInteraction>
			EnclosingInteraction = Interaction.Load(File, this, xelem, "enclosingInteraction");

			//	From InteractionFragment (12/3/2010 11:29:40 AM) <enclosingOperand>
			EnclosingOperand = InteractionOperand.Load(File, this, xelem, "enclosingOperand");

			//	From InteractionFragment (10/27/2010 2:33:40 PM) <generalOrdering>
			this.GeneralOrdering = XmiElement.LoadList<IGeneralOrdering>(File, this, xelem, "generalOrdering",
					(XmiFile file, XmiElement parent, XElement elem) => {return ElleRen.Core.Xmi.Elements.Uml.GeneralOrdering.Load(file, parent, elem); });

			//	From NamedElement (10/27/2010 11:42:01 AM) <clientDependency>
			ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency",
					(XmiFile file, XmiElement parent, XElement elem) => {return Dependency.Load(file, parent, elem); });

			//	From NamedElement (10/27/2010 11:42:01 AM) <name>
			Name = xelem.GetAttributeOrElementValue("name");

			//	From NamedElement (10/27/2010 11:42:01 AM) <nameExpression>
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");

			//	From NamedElement (10/27/2010 11:42:01 AM) <namespace>
			this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");

			//	From NamedElement (10/27/2010 11:42:01 AM) <qualifiedName>
			QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");

			//	From NamedElement (10/27/2010 11:42:01 AM) <visibility>
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");

			//	From Element (10/27/2010 11:41:07 AM) <ownedComment>
			OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment",
					(XmiFile file, XmiElement parent, XElement elem) => {return ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem); });

			//	From Element (12/7/2010 6:28:48 AM) <ownedElement>
			OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement",
					(XmiFile file, XmiElement parent, XElement elem) => {return ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });

			//	From Element (12/7/2010 6:28:48 AM) <owner>
			Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
		}

		/// <summary>
		/// Writes the base content first, then the members in the same order LoadContent reads
		/// them. Null single references are skipped, so they do not appear in the output.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);
			Covered?.Save(xw, "covered");
			SaveArray(xw, "toAfter", ToAfter);
			SaveArray(xw, "toBefore", ToBefore);
			EnclosingInteraction?.Save(xw, "enclosingInteraction");
			EnclosingOperand?.Save(xw, "enclosingOperand");
			SaveArray(xw, "generalOrdering", this.GeneralOrdering);
			SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
			this.Namespace?.Save(xw, "namespace");
			// Only null is skipped; an empty string is still written as an empty qualifiedName
			// element.
			if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
            
		}

	}
}
