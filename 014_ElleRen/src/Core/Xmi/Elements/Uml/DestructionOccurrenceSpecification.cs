/*
 * Represents a UML destruction occurrence specification that is read from and written back to an
 * XMI document. Each interface it implements is backed by one public property over a private
 * field. The explicit interface members forward to those same properties, so every view reads and
 * writes the same state. The static Load overloads either take what the base loader returns or
 * build a new instance and fill it through LoadContent. SaveContent writes the members back after
 * the base content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi;
using ElleRen.Core.Xmi.Elements;
using ElleRen.Core.Xmi.Elements.Uml;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Code outside this assembly can get instances only through the static Load methods, because
    /// the constructor is internal.
    /// </summary>
    public class DestructionOccurrenceSpecification : XmiElement, IDestructionOccurrenceSpecification
    {
        #region IMessageEnd Members

		/// <summary>
		/// Stays null until it is set or loaded; SaveContent skips a null message through the
		/// null-conditional call.
		/// </summary>
		private IMessage _message;
		public IMessage Message
		{
			get
			{
				return _message;
			}
			set
			{
				_message = value;
			}
		}

        #endregion

        #region IOccurrenceSpecification Members


        /// <summary>
        /// The list fields start empty, so a fresh instance has lists to add to before LoadContent
        /// runs; LoadContent and the setters replace the whole list rather than appending to it.
        /// </summary>
        private List<IGeneralOrdering> _toAfter = new List<IGeneralOrdering>();
		public List<IGeneralOrdering> ToAfter
		{
			get
			{
				return _toAfter;
			}
			set
			{
				_toAfter = value;
			}
		}

        private List<IGeneralOrdering> _toBefore = new List<IGeneralOrdering>();
		public List<IGeneralOrdering> ToBefore
		{
			get
			{
				return _toBefore;
			}
			set
			{
				_toBefore = value;
			}
		}

		/// <summary>
		/// Holds a single lifeline; the interaction-fragment view of Covered turns this one value
		/// into a list and back.
		/// </summary>
		private ILifeline _covered;
		public ILifeline Covered
		{
			get
			{
				return _covered;
			}
			set
			{
				_covered = value;
			}
		}

        #endregion
        #region INamedElement Members


        private List<IDependency> _clientDependency = new List<IDependency>();
		public List<IDependency> ClientDependency
		{
			get
			{
				return _clientDependency;
			}
			set
			{
				_clientDependency = value;
			}
		}

		private IStringExpression _nameExpression;
		public IStringExpression NameExpression
		{
			get
			{
				return _nameExpression;
			}
			set
			{
				_nameExpression = value;
			}
		}

		private INamespace _namespace;
		public INamespace Namespace
		{
			get
			{
				return _namespace;
			}
			set
			{
				_namespace = value;
			}
		}

		private string _qualifiedName;
		public string QualifiedName
		{
			get
			{
				return _qualifiedName;
			}
			set
			{
				_qualifiedName = value;
			}
		}

		private VisibilityKind _visibility;
		public VisibilityKind Visibility
		{
			get
			{
				return _visibility;
			}
			set
			{
				_visibility = value;
			}
		}

        #endregion
        #region IElement Members

        private List<IComment> _ownedComment = new List<IComment>();
		public List<IComment> OwnedComment
		{
			get
			{
				return _ownedComment;
			}
			set
			{
				_ownedComment = value;
			}
		}

        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		public List<IRedefinableElement> OwnedElement
		{
			get
			{
				return _ownedElement;
			}
			set
			{
				_ownedElement = value;
			}
		}

		private IRedefinableElement _owner;
		public IRedefinableElement Owner
		{
			get
			{
				return _owner;
			}
			set
			{
				_owner = value;
			}
		}

        #endregion

        #region IInteractionFragment Members

		private IInteraction _enclosingInteraction;
		public IInteraction EnclosingInteraction
		{
			get
			{
				return _enclosingInteraction;
			}
			set
			{
				_enclosingInteraction = value;
			}
		}

		private IInteractionOperand _enclosingOperand;
		public IInteractionOperand EnclosingOperand
		{
			get
			{
				return _enclosingOperand;
			}
			set
			{
				_enclosingOperand = value;
			}
		}

        private List<IGeneralOrdering> _generalOrdering = new List<IGeneralOrdering>();
		public List<IGeneralOrdering> GeneralOrdering
		{
			get
			{
				return _generalOrdering;
			}
			set
			{
				_generalOrdering = value;
			}
		}

        #endregion

        #region IMessageEnd Members

        /// <summary>
        /// These explicit implementations only forward to the public properties, so a read or write
        /// through an interface reference reaches the same private fields.
        /// </summary>
        IMessage IMessageEnd.Message
        {
            get { return this.Message; }
            set { this.Message = value; }
        }

        #endregion

        #region IOccurrenceSpecification Members

        ILifeline IOccurrenceSpecification.Covered
        {
            get { return this.Covered; }
            set { this.Covered = value; }
        }

        List<IGeneralOrdering> IOccurrenceSpecification.ToAfter
        {
            get { return this.ToAfter; }
            set { this.ToAfter = value; }
        }

        List<IGeneralOrdering> IOccurrenceSpecification.ToBefore
        {
            get { return this.ToBefore; }
            set { this.ToBefore = value; }
        }

        #endregion

        #region INamedElement Members

        List<IDependency> INamedElement.ClientDependency
        {
            get { return this.ClientDependency; }
            set { this.ClientDependency = value; }
        }

        /// <summary>
        /// Name is not declared in this class, so this forwards to the inherited member.
        /// </summary>
        string INamedElement.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }

        IStringExpression INamedElement.NameExpression
        {
            get { return this.NameExpression; }
            set { this.NameExpression = value; }
        }

        INamespace INamedElement.Namespace
        {
            get { return this.Namespace; }
            set { this.Namespace = value; }
        }

        string INamedElement.QualifiedName
        {
            get { return this.QualifiedName; }
            set { this.QualifiedName = value; }
        }

        VisibilityKind INamedElement.Visibility
        {
            get { return this.Visibility; }
            set { this.Visibility = value; }
        }

        #endregion

        #region IElement Members

        List<IComment> IElement.OwnedComment
        {
            get { return this.OwnedComment; }
            set { this.OwnedComment = value; }
        }

        List<IRedefinableElement> IElement.OwnedElement
        {
            get { return this.OwnedElement; }
            set { this.OwnedElement = value; }
        }

        IRedefinableElement IElement.Owner
        {
            get { return this.Owner; }
            set { this.Owner = value; }
        }

        #endregion

        #region IInteractionFragment Members

        /// <summary>
        /// Adapts the single stored lifeline to the list the fragment interface expects. The getter
        /// builds a new one-element list on each call, so adding to that list does not change this
        /// object, and when Covered is null the list holds one null entry. The setter keeps only
        /// the first entry: setting [A, B] stores A and a later get returns [A]; an empty list
        /// stores null.
        /// </summary>
        List<ILifeline> IInteractionFragment.Covered
        {
            get { return new List<ILifeline>() { this.Covered }; }
            set { this.Covered = value.FirstOrDefault(); }
        }

        IInteraction IInteractionFragment.EnclosingInteraction
        {
            get { return this.EnclosingInteraction; }
            set { this.EnclosingInteraction = value; }
        }

        IInteractionOperand IInteractionFragment.EnclosingOperand
        {
            get { return this.EnclosingOperand; }
            set { this.EnclosingOperand = value; }
        }

        List<IGeneralOrdering> IInteractionFragment.GeneralOrdering
        {
            get
            {
                return this.GeneralOrdering;
            }
            set
            {
                this.GeneralOrdering = value;
            }
        }

        #endregion

        /// <summary>
        /// Sets the XMI type tag right after base construction.
        /// </summary>
        internal DestructionOccurrenceSpecification(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
			XmiType = Elements.XmiType.UmlDestructionOccurrenceSpecification;
        }

		/// <summary>
		/// Loads the child called name under parentXElem. The base loader is tried first, and
		/// parentXElem is examined only when that loader gives nothing of this interface type.
		/// </summary>
		public static IDestructionOccurrenceSpecification Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null) { return null; }
			var ret = XmiElement.Load(file, owner, parentXElem, name) as IDestructionOccurrenceSpecification;
			if (ret == null)
			{
				// There is neither a child element nor an attribute with that name, so there is
				// nothing to load and the result is null.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) { return null; }
				ret = new DestructionOccurrenceSpecification(file, owner);
				// An attribute on its own is taken as a reference and stored through
				// SetReferenceFromAttribute. When a child element exists, it wins even if an
				// attribute of the same name is also present, and its content is parsed in full.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null) { ret.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name))); } else { ((DestructionOccurrenceSpecification)ret).LoadContent(parentXElem.Element(name)); }
			}
			return ret;
		}

		/// <summary>
		/// Loads from an element that is itself the occurrence. Unlike the named overload, there is
		/// no reference case: a non-null xelem that the base loader does not resolve always yields
		/// a new instance filled by LoadContent.
		/// </summary>
		public static IDestructionOccurrenceSpecification Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null) { return null; }
			var ret = XmiElement.Load(file, owner, xelem) as IDestructionOccurrenceSpecification;
			if (ret == null)
			{
				ret = new DestructionOccurrenceSpecification(file, owner);
				((DestructionOccurrenceSpecification)ret).LoadContent(xelem);
			}
			return ret;
		}

		/// <summary>
		/// Fills every member from xelem after the base content and replaces any values or lists
		/// set earlier; a null xelem leaves the object untouched.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null) { return; }
			base.LoadContent(xelem);
			// Each single-valued member goes through the named Load of its type, and each list
			// member goes through LoadList with a per-item loader lambda.
			Message = Uml.Message.Load(File, this, xelem, "message");
			Covered = Lifeline.Load(File, this, xelem, "covered");
			ToAfter = LoadList<IGeneralOrdering>(File, this, xelem, "toAfter", (file, parent, elem) => Uml.GeneralOrdering.Load(file, parent, elem));
			ToBefore = LoadList<IGeneralOrdering>(File, this, xelem, "toBefore", (file, parent, elem) => Uml.GeneralOrdering.Load(file, parent, elem));
			ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			// Name and QualifiedName are plain strings, read from either an attribute or a child
			// element of that name.
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
			EnclosingInteraction = Interaction.Load(File, this, xelem, "enclosingInteraction");
			EnclosingOperand = InteractionOperand.Load(File, this, xelem, "enclosingOperand");
			GeneralOrdering = LoadList<IGeneralOrdering>(File, this, xelem, "generalOrdering", (file, parent, elem) => Uml.GeneralOrdering.Load(file, parent, elem));
		}

		/// <summary>
		/// Writes the members after the base content. Single members are written only when
		/// non-null, and lists go through SaveArray under their element names.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);
			Message?.Save(xw, "message");
			Covered?.Save(xw, "covered");
			SaveArray(xw, "toAfter", ToAfter);
			SaveArray(xw, "toBefore", ToBefore);
			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// QualifiedName is always written as a child element. LoadContent accepts either form,
			// so the value reads back unchanged.
			if (QualifiedName != null) { xw.WriteElementString("qualifiedName", QualifiedName); }
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
			EnclosingInteraction?.Save(xw, "enclosingInteraction");
			EnclosingOperand?.Save(xw, "enclosingOperand");
			SaveArray(xw, "generalOrdering", GeneralOrdering);
		}
    }
}
