/*
 * Represents a UML lifeline for an XMI document, using the same load and save flow as JoinNode.
 * The static Load overloads take the element XmiElement.Load yields, or build a new Lifeline and
 * fill it through LoadContent. SaveContent writes the base content and then one named child per
 * property. The lifeline-specific properties are public only, while the named-element and element
 * members also get explicit interface forwards to the same fields.
 */
using System;
using System.Collections.Generic;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class Lifeline : XmiElement, ILifeline
	{
		#region Properties

		/// <summary>
		/// Starts empty; LoadContent replaces it with the list LoadList builds from the coveredBy
		/// items.
		/// </summary>
		private List<IInteractionFragment> _coveredBy = new List<IInteractionFragment>();
		public List<IInteractionFragment> CoveredBy 
		{
			get => _coveredBy;
			set => _coveredBy = value;
		}	

		private IPartDecomposition _decomposedAs;
		public IPartDecomposition DecomposedAs 
		{
			get => _decomposedAs;
			set => _decomposedAs = value;
		}	

		private IInteraction _interaction;
		public IInteraction Interaction 
		{
			get => _interaction;
			set => _interaction = value;
		}	

		private IConnectableElement _represents;
		public IConnectableElement Represents 
		{
			get => _represents;
			set => _represents = value;
		}	

		private IValueSpecification _selector;
		public IValueSpecification Selector 
		{
			get => _selector;
			set => _selector = value;
		}	

        private List<IDependency> _clientDependency = new List<IDependency>();
		public List<IDependency> ClientDependency 
		{
			get => _clientDependency;
			set => _clientDependency = value;
		}	

        /// <summary>
        /// Forwards to the public property, so INamedElement callers and class callers share one
        /// list; the explicit members below follow the same pattern.
        /// </summary>
        List<IDependency> INamedElement.ClientDependency
        {
			get => ClientDependency;
			set => ClientDependency = value;
        }

        /// <summary>
        /// Name is inherited from XmiElement; this only exposes it through INamedElement.
        /// </summary>
        string INamedElement.Name
        {
			get => Name;
			set => Name = value;
        }

        private IStringExpression _nameExpression;
		public IStringExpression NameExpression 
		{
			get => _nameExpression;
			set => _nameExpression = value;
		}	

        IStringExpression INamedElement.NameExpression
        {
			get => NameExpression;
			set => NameExpression = value;
        }

        private INamespace _namespace;
		public INamespace Namespace 
		{
			get => _namespace;
			set => _namespace = value;
		}	

        INamespace INamedElement.Namespace
        {
			get => Namespace;
			set => Namespace = value;
        }

        private string _qualifiedName;
		public string QualifiedName 
		{
			get => _qualifiedName;
			set => _qualifiedName = value;
		}	

        string INamedElement.QualifiedName
        {
			get => QualifiedName;
			set => QualifiedName = value;
        }

        private VisibilityKind _visibility;
		public VisibilityKind Visibility 
		{
			get => _visibility;
			set => _visibility = value;
		}	

        VisibilityKind INamedElement.Visibility
        {
			get => Visibility;
			set => Visibility = value;
        }

        private List<IComment> _ownedComment = new List<IComment>();
		public List<IComment> OwnedComment 
		{
			get => _ownedComment;
			set => _ownedComment = value;
		}	

        List<IComment> IElement.OwnedComment
        {
			get => OwnedComment;
			set => OwnedComment = value;
        }

        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		public List<IRedefinableElement> OwnedElement 
		{
			get => _ownedElement;
			set => _ownedElement = value;
		}	

        List<IRedefinableElement> IElement.OwnedElement
        {
			get => OwnedElement;
			set => OwnedElement = value;
        }

        private IRedefinableElement _owner;
		public IRedefinableElement Owner 
		{
			get => _owner;
			set => _owner = value;
		}	

        IRedefinableElement IElement.Owner
        {
			get => Owner;
			set => Owner = value;
        }

		#endregion Properties

		#region Constructor

		/// <summary>
		/// Internal, so outside the assembly a Lifeline comes from Load; all properties start at
		/// their field defaults.
		/// </summary>
		internal Lifeline(XmiFile file, XmiElement parent) : base(file, parent)
		{
			XmiType = XmiType.UmlLifeline;
		}

		/// <summary>
		/// Resolves the property called name under parentXElem. An attribute alone gives an
		/// unfilled node carrying only a reference, a child element gives a node filled from it,
		/// and neither gives null. If both are present, the element is used.
		/// </summary>
		public static ILifeline Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null) return null;
			// A base result that is not an ILifeline becomes null through the as-cast and falls
			// through to building a Lifeline here.
			ILifeline elem = XmiElement.Load(file, owner, parentXElem, name) as ILifeline;

			if (elem == null) 
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				elem = new Lifeline(file, owner);
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null) 
					elem.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
				else
					((Lifeline)elem).LoadContent(parentXElem.Element(name));
			}
			return elem;
		}

		/// <summary>
		/// Element-form overload for when xelem is the lifeline itself; it has no reference branch,
		/// so any node built here is filled from xelem.
		/// </summary>
		public static ILifeline Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null) return null;
			ILifeline elem = XmiElement.Load(file, owner, xelem) as ILifeline;

			if (elem == null) 
			{
				elem = new Lifeline(file, owner);
				((Lifeline)elem).LoadContent(xelem);
			}
			return elem;
		}

		#endregion Constructor

		#region Methods

		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null) return;
			// Runs before the reads below, so any member also set by the base, such as Name, ends
			// with the value read here; every property is then overwritten rather than merged.
			base.LoadContent(xelem);

            // LoadList receives a lambda that loads one InteractionFragment per item, using the
            // file and parent that LoadList passes in.
            CoveredBy = LoadList<IInteractionFragment>(File, this, xelem, "coveredBy", (file, parent, elem) => InteractionFragment.Load(file, parent, elem));
            DecomposedAs = PartDecomposition.Load(File, this, xelem, "decomposedAs");
            Interaction = Xmi.Elements.Uml.Interaction.Load(File, this, xelem, "interaction");
            Represents = ConnectableElement.Load(File, this, xelem, "represents");
            Selector = ValueSpecification.Load(File, this, xelem, "selector");
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            Name = xelem.GetAttributeOrElementValue("name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

		public override void SaveContent(XmlTextWriter xw)
		{
			// Unlike JoinNode, this method writes no attributes of its own, so the base content
			// comes first and the child elements follow.
			base.SaveContent(xw);
            SaveArray(xw, "coveredBy", CoveredBy);
			// Null-conditional saves write nothing for an absent reference.
			DecomposedAs?.Save(xw, "decomposedAs");
			Interaction?.Save(xw, "interaction");
			Represents?.Save(xw, "represents");
			Selector?.Save(xw, "selector");
            SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// QualifiedName is written only when set; Name is not written by this method.
			if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
			Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
		}

		#endregion Methods
	}

}
