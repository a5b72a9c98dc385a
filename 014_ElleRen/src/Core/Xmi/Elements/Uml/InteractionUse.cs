/*
 * InteractionUse holds a UML interaction-use element read from and written to XMI, as a set of
 * mutable fields behind public properties. The explicit interface members forward to those public
 * properties, so each value lives in exactly one field whichever view a caller uses. The static
 * Load overloads first ask XmiElement.Load for an existing element. If that yields no
 * IInteractionUse, they build a new instance and fill it through LoadContent. SaveContent writes
 * the base content and then each member under the same XML names LoadContent reads.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class InteractionUse : XmiElement, IInteractionUse
	{
		/// <summary>
		/// The list fields start as empty lists, so their getters return non-null collections until
		/// a setter assigns something else; LoadContent replaces every one of them with the result
		/// of LoadList.
		/// </summary>
		private List<IGate> _actualGate = new List<IGate>();

		private List<IValueSpecification> _argument = new List<IValueSpecification>();

		/// <summary>
		/// Single references such as this one stay null until LoadContent or a caller sets them,
		/// and SaveContent omits a null reference instead of writing an empty node.
		/// </summary>
		private IInteraction _refersTo;

		private IValueSpecification _returnValue;

		private IProperty _returnValueRecipient;

		private List<ILifeline> _covered = new List<ILifeline>();

		private IInteraction _enclosingInteraction;

		private IInteractionOperand _enclosingOperand;

		private List<IGeneralOrdering> _generalOrdering = new List<IGeneralOrdering>();

		private List<IDependency> _clientDependency = new List<IDependency>();

		private IStringExpression _nameExpression;

		private INamespace _namespace;

		private string _qualifiedName;

		private VisibilityKind _visibility;

		private List<IComment> _ownedComment = new List<IComment>();

		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

		private IRedefinableElement _owner;

		#region interface IInteractionUse

		public List<IGate> ActualGate
		{
			get
			{
				return _actualGate;
			}
			set
			{
				_actualGate = value;
			}
		}

		public List<IValueSpecification> Argument
		{
			get
			{
				return _argument;
			}
			set
			{
				_argument = value;
			}
		}

		public IInteraction RefersTo
		{
			get
			{
				return _refersTo;
			}
			set
			{
				_refersTo = value;
			}
		}

		public IValueSpecification ReturnValue
		{
			get
			{
				return _returnValue;
			}
			set
			{
				_returnValue = value;
			}
		}

		public IProperty ReturnValueRecipient
		{
			get
			{
				return _returnValueRecipient;
			}
			set
			{
				_returnValueRecipient = value;
			}
		}

		#endregion interface IInteractionUse

		#region interface IInteractionFragment

		/// <summary>
		/// Each explicit interface implementation in these regions reads and writes through the
		/// public property of the same name, so the interface view and the class view share the
		/// same backing field.
		/// </summary>
		List<ILifeline> IInteractionFragment.Covered
		{
			get
			{
				return Covered;
			}
			set
			{
				Covered = value;
			}
		}

		public List<ILifeline> Covered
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

		IInteraction IInteractionFragment.EnclosingInteraction
		{
			get
			{
				return EnclosingInteraction;
			}
			set
			{
				EnclosingInteraction = value;
			}
		}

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

		IInteractionOperand IInteractionFragment.EnclosingOperand
		{
			get
			{
				return EnclosingOperand;
			}
			set
			{
				EnclosingOperand = value;
			}
		}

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

		List<IGeneralOrdering> IInteractionFragment.GeneralOrdering
		{
			get
			{
				return GeneralOrdering;
			}
			set
			{
				GeneralOrdering = value;
			}
		}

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

		#endregion interface IInteractionFragment

		#region interface INamedElement

		List<IDependency> INamedElement.ClientDependency
		{
			get
			{
				return ClientDependency;
			}
			set
			{
				ClientDependency = value;
			}
		}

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

		/// <summary>
		/// Name is not declared in this class, so this forwards to the inherited member;
		/// LoadContent fills it from the "name" attribute or child element.
		/// </summary>
		string INamedElement.Name
		{
			get
			{
				return Name;
			}
			set
			{
				Name = value;
			}
		}

		IStringExpression INamedElement.NameExpression
		{
			get
			{
				return NameExpression;
			}
			set
			{
				NameExpression = value;
			}
		}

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

		INamespace INamedElement.Namespace
		{
			get
			{
				return Namespace;
			}
			set
			{
				Namespace = value;
			}
		}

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

		string INamedElement.QualifiedName
		{
			get
			{
				return QualifiedName;
			}
			set
			{
				QualifiedName = value;
			}
		}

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

		VisibilityKind INamedElement.Visibility
		{
			get
			{
				return Visibility;
			}
			set
			{
				Visibility = value;
			}
		}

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

		#endregion interface INamedElement

		#region interface IElement

		List<IComment> IElement.OwnedComment
		{
			get
			{
				return OwnedComment;
			}
			set
			{
				OwnedComment = value;
			}
		}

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

		List<IRedefinableElement> IElement.OwnedElement
		{
			get
			{
				return OwnedElement;
			}
			set
			{
				OwnedElement = value;
			}
		}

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

		IRedefinableElement IElement.Owner
		{
			get
			{
				return Owner;
			}
			set
			{
				Owner = value;
			}
		}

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

		#endregion interface IElement

		#region methods

		/// <summary>
		/// The constructor is internal, so outside the assembly instances come only from the Load
		/// methods; setting XmiType here tags the element with its kind right after the base
		/// constructor runs.
		/// </summary>
		internal InteractionUse(XmiFile file, XmiElement parent) : base(file, parent)
		{
			XmiType = XmiType.UmlInteractionUse;
		}

		/// <summary>
		/// Resolves the member called name under parentXElem. A null parent gives null. A result
		/// from XmiElement.Load that is not an IInteractionUse is discarded. If neither a child
		/// element nor an attribute with that name exists, the result is null. For example, &lt;use
		/// refersTo="id1"/&gt; has only an attribute, so the new instance becomes a reference built
		/// from "id1".
		/// </summary>
		public static IInteractionUse Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
			{
				return null;
			}

			IInteractionUse ret = XmiElement.Load(file, owner, parentXElem, name) as IInteractionUse;
			if (ret == null)
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
				{
					return null;
				}

				ret = new InteractionUse(file, owner);
				// When a child element and an attribute share the name, this test fails and the
				// child element's content is loaded, so the element takes precedence over the
				// attribute.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				{
					ret.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				}
				else
				{
					((InteractionUse)ret).LoadContent(parentXElem.Element(name));
				}
			}

			return ret;
		}

		/// <summary>
		/// This overload takes the element itself rather than a parent and a name, so there is no
		/// attribute-reference path: any miss from XmiElement.Load creates a new instance and loads
		/// the element's content.
		/// </summary>
		public static IInteractionUse Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
			{
				return null;
			}

			IInteractionUse ret = XmiElement.Load(file, owner, xelem) as IInteractionUse;
			if (ret == null)
			{
				ret = new InteractionUse(file, owner);
				((InteractionUse)ret).LoadContent(xelem);
			}

			return ret;
		}

		/// <summary>
		/// A null element returns without touching any property. Base content is loaded first, and
		/// each child member is then loaded with this instance as its parent, so nested elements
		/// can reach their owner.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
			{
				return;
			}

			base.LoadContent(xelem);
			// Each LoadList call gathers every entry under the given name through the supplied
			// per-element loader, building a fresh list that replaces the existing one.
			ActualGate = LoadList<IGate>(File, this, xelem, "actualGate", (file, parent, elem) => Gate.Load(file, parent, elem));
			Argument = LoadList<IValueSpecification>(File, this, xelem, "argument", (file, parent, elem) => ValueSpecification.Load(file, parent, elem));
			RefersTo = Interaction.Load(File, this, xelem, "refersTo");
			ReturnValue = ValueSpecification.Load(File, this, xelem, "returnValue");
			ReturnValueRecipient = Property.Load(File, this, xelem, "returnValueRecipient");
			Covered = LoadList<ILifeline>(File, this, xelem, "covered", (file, parent, elem) => Lifeline.Load(file, parent, elem));
			EnclosingInteraction = Interaction.Load(File, this, xelem, "enclosingInteraction");
			EnclosingOperand = InteractionOperand.Load(File, this, xelem, "enclosingOperand");
			GeneralOrdering = LoadList<IGeneralOrdering>(File, this, xelem, "generalOrdering", (file, parent, elem) => Uml.GeneralOrdering.Load(file, parent, elem));
			ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			// Name and QualifiedName are plain strings, taken from an attribute or a child
			// element, whichever the XML uses.
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			// Visibility is loaded like the other references and may come back null, which
			// SaveContent treats as absent.
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		/// <summary>
		/// Writes the base content first, then the members in the same order and under the same
		/// names LoadContent uses, so a saved element can be read back by LoadContent.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);
			SaveArray(xw, "actualGate", ActualGate);
			SaveArray(xw, "argument", Argument);
			((IXmiElement)RefersTo)?.Save(xw, "refersTo");
			((IXmiElement)ReturnValue)?.Save(xw, "returnValue");
			((IXmiElement)ReturnValueRecipient)?.Save(xw, "returnValueRecipient");
			SaveArray(xw, "covered", Covered);
			((IXmiElement)EnclosingInteraction)?.Save(xw, "enclosingInteraction");
			((IXmiElement)EnclosingOperand)?.Save(xw, "enclosingOperand");
			SaveArray(xw, "generalOrdering", GeneralOrdering);
			SaveArray(xw, "clientDependency", ClientDependency);
			((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
			((IXmiElement)Namespace)?.Save(xw, "namespace");
			// QualifiedName is written as a child element only when set, and LoadContent accepts
			// it in that form.
			if (QualifiedName != null)
			{
				xw.WriteElementString("qualifiedName", QualifiedName);
			}

			// VisibilityKind is saved through its own Save method and skipped when null.
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			((IXmiElement)Owner)?.Save(xw, "owner");
		}

		#endregion methods
	}
}
