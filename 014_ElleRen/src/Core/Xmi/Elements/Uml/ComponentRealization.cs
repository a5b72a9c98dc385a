/*
 * Represents one UML component-realization element that is read from and written back to an XMI
 * document. Each field backs a public property, and the explicit interface members forward to
 * those properties, so every interface view reads and writes the same state. The static Load
 * overloads first try XmiElement.Load, and only when that gives no IComponentRealization do they
 * build a new instance and either record a reference or parse content through LoadContent.
 * SaveContent mirrors LoadContent: it writes the base content first, then each member under its
 * XMI name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class ComponentRealization : XmiElement, IComponentRealization
	{
		/// <summary>
		/// The list fields start as empty lists, so an instance that never runs LoadContent still
		/// has non-null collections; LoadContent replaces each one with the result of LoadList.
		/// </summary>
		List<IClassifier> _realizingClassifier = new List<IClassifier>();
		IComponent _abstraction;
		IOpaqueExpression _mapping;
		List<INamedElement> _client = new List<INamedElement>();
		List<INamedElement> _supplier = new List<INamedElement>();
		List<IRedefinableElement> _source = new List<IRedefinableElement>();
		List<IRedefinableElement> _target = new List<IRedefinableElement>();
		VisibilityKind _visibility;
		List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();
		List<IComment> _ownedComment = new List<IComment>();
		List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		IRedefinableElement _owner;
		ITemplateParameter _owningTemplateParameter;
		ITemplateParameter _templateParameter;
		List<IDependency> _clientDependency = new List<IDependency>();
		IStringExpression _nameExpression;
		INamespace _namespace;
		string _qualifiedName;

		public IComponent Abstraction { get => _abstraction; set => _abstraction = value; }
		public List<IClassifier> RealizingClassifier { get => _realizingClassifier; set => _realizingClassifier = value; }
		public IOpaqueExpression Mapping { get => _mapping; set => _mapping = value; }
		public List<INamedElement> Client { get => _client; set => _client = value; }
		public List<INamedElement> Supplier { get => _supplier; set => _supplier = value; }
		public List<IRedefinableElement> Source { get => _source; set => _source = value; }
		public List<IRedefinableElement> Target { get => _target; set => _target = value; }
		public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }
		public List<IRedefinableElement> RelatedElement { get => _relatedElement; set => _relatedElement = value; }
		public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
		public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
		public IRedefinableElement Owner { get => _owner; set => _owner = value; }
		public ITemplateParameter OwningTemplateParameter { get => _owningTemplateParameter; set => _owningTemplateParameter = value; }
		public ITemplateParameter TemplateParameter { get => _templateParameter; set => _templateParameter = value; }
		public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
		public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }
		public INamespace Namespace { get => _namespace; set => _namespace = value; }
		public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }

		/// <summary>
		/// The explicit interface members add no logic of their own. Setting a value through an
		/// interface, such as IAbstraction.Mapping, or through the public property changes the same
		/// backing field.
		/// </summary>
		IOpaqueExpression IAbstraction.Mapping { get => Mapping; set => Mapping = value; }

		List<INamedElement> IDependency.Client { get => Client; set => Client = value; }
		List<INamedElement> IDependency.Supplier { get => Supplier; set => Supplier = value; }
		List<IRedefinableElement> IDirectedRelationship.Source { get => Source; set => Source = value; }
		List<IRedefinableElement> IDirectedRelationship.Target { get => Target; set => Target = value; }
		List<IRedefinableElement> IRelationship.RelatedElement { get => RelatedElement; set => RelatedElement = value; }

		List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
		List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
		IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

		ITemplateParameter IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
		ITemplateParameter IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = value; }

		List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
		/// <summary>
		/// Name is not declared in this class, so INamedElement.Name forwards to the Name property
		/// inherited from XmiElement.
		/// </summary>
		string INamedElement.Name { get => Name; set => Name = value; }
		IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
		INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
		string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
		VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }

		internal ComponentRealization(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			// Both Load overloads go through this constructor, so every instance they create
			// carries this XmiType.
			XmiType = XmiType.UmlComponentRealization;
		}

		/// <summary>
		/// Looks up the member called name under parentXElem, either as a child element or as an
		/// attribute, and returns null for a null parent.
		/// </summary>
		public static IComponentRealization Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null) { return null; }

			// When XmiElement.Load already yields an IComponentRealization, it is returned as it
			// is and nothing further is parsed here.
			var ret = XmiElement.Load(file, owner, parentXElem, name) as IComponentRealization;
			if (ret == null)
			{
				// With neither a child element nor an attribute of that name, the result is null,
				// so an absent optional member stays null on its owner.
				if (parentXElem.Element(name) == null
					&& parentXElem.Attribute(name) == null)
				{
					return null;
				}

				ret = new ComponentRealization(file, owner);
				// The child element wins when both forms exist, because the attribute branch needs
				// the element to be missing. For example, abstraction="id1" becomes a reference,
				// while a nested abstraction element is parsed in full.
				if (parentXElem.Element(name) == null
								&& parentXElem.Attribute(name) != null)
				{
					// The attribute value is stored only as a reference; none of this instance's
					// content is parsed from it.
					ret.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
				}
				else
				{
					((ComponentRealization)ret).LoadContent(parentXElem.Element(name));
				}
			}

			return ret;
		}

		/// <summary>
		/// Takes the element itself rather than a member name, so no lookup under a parent happens.
		/// A new instance is parsed whenever XmiElement.Load gives no match.
		/// </summary>
		public static IComponentRealization Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
			{
				return null;
			}

			var ret = XmiElement.Load(file, owner, xelem) as IComponentRealization;
			if (ret == null)
			{
				ret = new ComponentRealization(file, owner);
				((ComponentRealization)ret).LoadContent(xelem);
			}
			return ret;
		}

		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null) { return; }

			// The base class loads its own data before any of the members below are read.
			base.LoadContent(xelem);

			// Each single-valued member is loaded by its XMI name through its type's Load method,
			// with this instance passed as the owner of the result.
			Abstraction = Uml.Component.Load(File, this, xelem, "abstraction");
			// Each list member uses LoadList with a lambda that loads every item as the stated
			// type. The lambda receives the file and the parent from LoadList rather than
			// capturing them.
			RealizingClassifier = XmiElement.LoadList<IClassifier>(File, this, xelem, "realizingClassifier", (file, parent, elem) => Uml.Classifier.Load(file, parent, elem));
			Mapping = Uml.OpaqueExpression.Load(File, this, xelem, "mapping");
			Client = XmiElement.LoadList<INamedElement>(File, this, xelem, "client", (file, parent, elem) => Uml.NamedElement.Load(file, parent, elem));
			Supplier = XmiElement.LoadList<INamedElement>(File, this, xelem, "supplier", (file, parent, elem) => Uml.NamedElement.Load(file, parent, elem));
			Source = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "source", (file, parent, elem) => Uml.RedefinableElement.Load(file, parent, elem));
			Target = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "target", (file, parent, elem) => Uml.RedefinableElement.Load(file, parent, elem));
			Visibility = Uml.VisibilityKind.Load(File, this, xelem, "visibility");
			RelatedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "relatedElement", (file, parent, elem) => Uml.RedefinableElement.Load(file, parent, elem));
			OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Uml.Comment.Load(file, parent, elem));
			OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => Uml.RedefinableElement.Load(file, parent, elem));
			Owner = Uml.RedefinableElement.Load(File, this, xelem, "owner");
			OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
			TemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
			ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Uml.Dependency.Load(file, parent, elem));
			// Name and QualifiedName are plain strings, read from either an attribute or a child
			// element of that name.
			Name = xelem.GetAttributeOrElementValue("name");
			NameExpression = Uml.StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
		}

		/// <summary>
		/// Writes members in the same order that LoadContent reads them, after the base content.
		/// </summary>
		public override void SaveContent(System.Xml.XmlTextWriter xw)
		{
			base.SaveContent(xw);

			// The null-conditional calls skip unset single-valued members, so an unset member
			// produces no output element.
			Abstraction?.Save(xw, "abstraction");
			// Collections go through SaveArray under the same names that LoadList reads.
			SaveArray(xw, "realizingClassifier", RealizingClassifier);
			Mapping?.Save(xw, "mapping");
			SaveArray(xw, "client", Client);
			SaveArray(xw, "supplier", Supplier);
			SaveArray(xw, "source", Source);
			SaveArray(xw, "target", Target);
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "relatedElement", RelatedElement);
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
			OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
			TemplateParameter?.Save(xw, "templateParameter");
			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// QualifiedName is written as a simple text element only when it is not null. An empty
			// string is still written.
			if (QualifiedName != null)
			{
				xw.WriteElementString("qualifiedName", QualifiedName);
			}
		}
	}
}
