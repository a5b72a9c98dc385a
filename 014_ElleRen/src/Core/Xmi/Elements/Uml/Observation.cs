/*
 * Holds one UML observation that is read from XMI and written back to it, laid out like
 * ObjectNode. It has private fields behind public properties, explicit interface members that
 * forward to them, two static Load overloads and a LoadContent/SaveContent pair. The named Load
 * returns null when parentXElem has neither a child element nor an attribute called name. It
 * stores an attribute-only occurrence as a reference and otherwise parses the child element.
 * SaveContent writes no attributes of its own, so the base content goes first.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class Observation : XmiElement, IObservation
	{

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

		/// <summary>
		/// The explicit members forward to the public properties, so the interface and the class
		/// read and write one field.
		/// </summary>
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

		public ITemplateParameter OwningTemplateParameter
		{
			get
			{
				return _owningTemplateParameter;
			}
			set
			{
				_owningTemplateParameter = value;
			}
		}

		/// <summary>
		/// OwningTemplateParameter and TemplateParameter keep separate fields. LoadContent fills
		/// both through TemplateParameter.Load, under different XMI names.
		/// </summary>
		ITemplateParameter IParameterableElement.OwningTemplateParameter
		{
			get
			{
				return OwningTemplateParameter;
			}

			set
			{
				OwningTemplateParameter = value;
			}
		}


		public ITemplateParameter TemplateParameter
		{
			get
			{
				return _templateParameter;
			}
			set
			{
				_templateParameter = value;
			}
		}

		ITemplateParameter IParameterableElement.TemplateParameter
		{
			get
			{
				return TemplateParameter;
			}

			set
			{
				TemplateParameter = value;
			}
		}

		/// <summary>
		/// _clientDependency starts empty so a freshly constructed observation has a list;
		/// LoadContent swaps in the loaded one.
		/// </summary>
		List<IDependency> _clientDependency = new List<IDependency>();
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

		/// <summary>
		/// Name is inherited from XmiElement; this member forwards to it, and LoadContent sets it.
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

		List<IComment> _ownedComment = new List<IComment>();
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

		List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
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

		/// <summary>
		/// _owner and the single references declared below start null, and SaveContent skips each
		/// one while it is null.
		/// </summary>
		IRedefinableElement _owner;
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

		VisibilityKind _visibility;
		ITemplateParameter _owningTemplateParameter;
		ITemplateParameter _templateParameter;
		IStringExpression _nameExpression;
		INamespace _namespace;
		string _qualifiedName;
		/// <summary>
		/// The constructor only passes file and parent on to XmiElement; the properties stay at
		/// their defaults until loaded or set.
		/// </summary>
		public Observation(XmiFile file, XmiElement parent) : base(file, parent)
		{
		}



		// Typical element reference.
		public static IObservation Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null) return null;
			// Anything XmiElement.Load yields that is not an IObservation counts as not loaded, so
			// a new Observation is built.
			IObservation item = XmiElement.Load(file, owner, parentXElem, name) as IObservation;
			if (item == null)
			{
				// If the item was not previously loaded, create 
				// and load it now.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;

				item = new Observation(file, owner);
				// A child element wins over an attribute. An attribute alone becomes a reference
				// through SetReferenceFromAttribute, and when both are present the attribute is
				// ignored.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				{
					item.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
				}
				else
				{
					((Observation)item).LoadContent(parentXElem.Element(name));
				}
			}

			return item;
		}


		// Array reference.
		public static IObservation Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null) return null;

			// This overload receives the observation's own element, such as a list entry, so it
			// has no reference path. Any observation that XmiElement.Load does not yield is parsed
			// from xelem.
			IObservation item = XmiElement.Load(file, owner, xelem) as IObservation;
			if (item == null)
			{
				item = new Observation(file, owner);
				((Observation)item).LoadContent(xelem);
			}

			return item;
		}


		protected override void LoadContent(XElement xelem)
		{
			// A null element returns before base.LoadContent, which leaves the observation exactly
			// as constructed.
			if (xelem == null) return;
			base.LoadContent(xelem);
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			// The Uml. prefix makes TemplateParameter bind to the loader class; a bare name would
			// bind to the property of the same name on this class.
			OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
			TemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
			ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem,  "clientDependency", Dependency.Load);
			Name = xelem.GetAttributeOrElementValue(("name"));
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = xelem.GetAttributeOrElementValue(("qualifiedName"));
			OwnedComment = LoadList<IComment>(File, this, xelem,  "ownedComment", Comment.Load);
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem,  "ownedElement", RedefinableElement.Load);
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}


		public override void SaveContent(XmlTextWriter xw)
		{
			// Nothing here is written as an attribute, so base.SaveContent can run first.
			// ObjectNode writes its attributes before that call because XmlTextWriter accepts
			// attributes only while the start tag is open.
			base.SaveContent(xw);
            Visibility?.Save(xw, "visibility");
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
            TemplateParameter?.Save(xw, "templateParameter");
			SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
			// QualifiedName is written as a child element, and a null value writes nothing.
			if (QualifiedName != null)
				xw.WriteElementString("qualifiedName", QualifiedName);
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
		}
	}
}
