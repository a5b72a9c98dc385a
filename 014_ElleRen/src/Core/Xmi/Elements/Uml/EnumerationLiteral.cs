/*
 * Holds one enumeration literal read from an XMI element tree and writes it back out. The static
 * Load overloads return the object from the base XmiElement.Load when it implements
 * IEnumerationLiteral. Otherwise they build a new EnumerationLiteral and fill it through
 * LoadContent, which reads every property from child elements or attributes. SaveContent writes
 * the same properties back in a fixed order after the base content. The explicit interface members
 * forward to the public properties, so each interface view reads and writes the same fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class EnumerationLiteral : XmiElement, IEnumerationLiteral
	{
		/// <summary>
		/// A single classifier; the IInstanceSpecification view exposes it as a list of one item.
		/// </summary>
		private IEnumeration _classifier;

		public IEnumeration Classifier { get => _classifier; set => _classifier = value; }

		private IEnumeration _enumeration;

		public IEnumeration Enumeration { get => _enumeration; set => _enumeration = value; }

		/// <summary>
		/// List fields start empty, but LoadContent replaces each one with the list LoadList
		/// returns, and any setter can assign null.
		/// </summary>
		private List<ISlot> _slot = new List<ISlot>();

		public List<ISlot> Slot { get => _slot; set => _slot = value; }

		private IValueSpecification _specification;

		public IValueSpecification Specification { get => _specification; set => _specification = value; }

		private List<IPackageableElement> _deployedElement = new List<IPackageableElement>();

		public List<IPackageableElement> DeployedElement { get => _deployedElement; set => _deployedElement = value; }

		private List<IDeployment> _deployment = new List<IDeployment>();

		public List<IDeployment> Deployment { get => _deployment; set => _deployment = value; }

		private VisibilityKind _visibility;

		public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }

		private List<IDependency> _clientDependency = new List<IDependency>();

		public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }

		private IStringExpression _nameExpression;

		public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }

		private INamespace _namespace;

		public INamespace Namespace { get => _namespace; set => _namespace = value; }

		private string _qualifiedName;

		public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }

		private List<IComment> _ownedComment = new List<IComment>();

		public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }

		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

		public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }

		private IRedefinableElement _owner;

		public IRedefinableElement Owner { get => _owner; set => _owner = value; }

		private ITemplateParameter _owningTemplateParameter;

		public ITemplateParameter OwningTemplateParameter { get => _owningTemplateParameter; set => _owningTemplateParameter = value; }

		private ITemplateParameter _templateParameter;

		public ITemplateParameter TemplateParameter { get => _templateParameter; set => _templateParameter = value; }

		/// <summary>
		/// Adapts the single stored classifier to the list the interface expects. The getter builds
		/// a new one-item list on each call, so adding to that list changes nothing, and a null
		/// Classifier gives a list holding null. The setter keeps only the first item: setting {a,
		/// b} stores a, and an empty list stores null. A null list throws from FirstOrDefault, and
		/// an item that is not an IEnumeration throws InvalidCastException.
		/// </summary>
		List<IClassifier> IInstanceSpecification.Classifier
		{
			get
			{
				return new List<IClassifier> { Classifier };
			}
			set
			{
				Classifier = (IEnumeration)value.FirstOrDefault();
			}
		}

		/// <summary>
		/// This and the following explicit members only forward to the public properties.
		/// </summary>
		List<ISlot> IInstanceSpecification.Slot
		{
			get => Slot;
			set => Slot = value;
		}

		IValueSpecification IInstanceSpecification.Specification
		{
			get => Specification;
			set => Specification = value;
		}

		List<IPackageableElement> IDeploymentTarget.DeployedElement
		{
			get => DeployedElement;
			set => DeployedElement = value;
		}

		List<IDeployment> IDeploymentTarget.Deployment
		{
			get => Deployment;
			set => Deployment = value;
		}

		List<IDependency> INamedElement.ClientDependency
		{
			get => ClientDependency;
			set => ClientDependency = value;
		}

		/// <summary>
		/// There is no field for Name here; it forwards to the Name inherited from XmiElement.
		/// </summary>
		string INamedElement.Name
		{
			get => Name;
			set => Name = value;
		}

		IStringExpression INamedElement.NameExpression
		{
			get => NameExpression;
			set => NameExpression = value;
		}

		INamespace INamedElement.Namespace
		{
			get => Namespace;
			set => Namespace = value;
		}

		string INamedElement.QualifiedName
		{
			get => QualifiedName;
			set => QualifiedName = value;
		}

		VisibilityKind INamedElement.Visibility
		{
			get => Visibility;
			set => Visibility = value;
		}

		List<IComment> IElement.OwnedComment
		{
			get => OwnedComment;
			set => OwnedComment = value;
		}

		List<IRedefinableElement> IElement.OwnedElement
		{
			get => OwnedElement;
			set => OwnedElement = value;
		}

		IRedefinableElement IElement.Owner
		{
			get => Owner;
			set => Owner = value;
		}

		ITemplateParameter IParameterableElement.OwningTemplateParameter
		{
			get => OwningTemplateParameter;
			set => OwningTemplateParameter = value;
		}

		ITemplateParameter IParameterableElement.TemplateParameter
		{
			get => TemplateParameter;
			set => TemplateParameter = value;
		}

		/// <summary>
		/// Code outside the assembly cannot call this constructor and must go through Load. The
		/// constructor tags the object with its XMI type.
		/// </summary>
		internal EnumerationLiteral(XmiFile file, XmiElement parent) : base(file, parent)
		{
			XmiType = XmiType.UmlEnumerationLiteral;
		}

		/// <summary>
		/// Reads the property called name from parentXElem, and a null parent gives null. A
		/// base-loader result that is an IEnumerationLiteral is returned as it is. A result of any
		/// other type becomes null through the as cast, and a new literal is built instead.
		/// </summary>
		public static IEnumerationLiteral Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem is null)
			{
				return null;
			}

			IEnumerationLiteral ret = XmiElement.Load(file, owner, parentXElem, name) as IEnumerationLiteral;
			if (ret is null)
			{
				// With neither a child element nor an attribute of that name, the property is
				// absent, so no object is created.
				if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is null)
				{
					return null;
				}

				ret = new EnumerationLiteral(file, owner);

				// An attribute on its own is treated as a reference, and its value goes to
				// SetReferenceFromAttribute. When a child element exists, even alongside an
				// attribute, the content of that element is loaded instead.
				if (parentXElem.Element(name) is null && !(parentXElem.Attribute(name) is null))
					ret.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
				else
					((EnumerationLiteral)ret).LoadContent(parentXElem.Element(name));
			}
			return ret;
		}

		/// <summary>
		/// Loads from xelem itself rather than from a named child, so there is no absence check and
		/// no reference case. A non-null xelem that the base loader does not resolve becomes a new
		/// literal.
		/// </summary>
		public static IEnumerationLiteral Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem is null)
				return null;

			IEnumerationLiteral ret = XmiElement.Load(file, owner, xelem) as IEnumerationLiteral;
			if (ret is null)
			{
				ret = new EnumerationLiteral(file, owner);
				((EnumerationLiteral)ret).LoadContent(xelem);
			}
			return ret;
		}

		/// <summary>
		/// Reads the base content first, then overwrites every property from xelem and passes this
		/// as the owner to each nested loader. Calling it again replaces earlier values rather than
		/// merging them.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem is null)
				return;

			base.LoadContent(xelem);

			Classifier = Elements.Uml.Enumeration.Load(File, this, xelem, "classifier");
			Enumeration = Elements.Uml.Enumeration.Load(File, this, xelem, "enumeration");
			// List properties go through LoadList with a per-item factory that calls the
			// three-argument Load of the item type.
			Slot = LoadList(File, this, xelem, "slot", (file, parent, elem) => Elements.Uml.Slot.Load(file, parent, elem));
			Specification = ValueSpecification.Load(File, this, xelem, "specification");
			DeployedElement = LoadList(File, this, xelem, "deployedElement", (file, parent, elem) => PackageableElement.Load(file, parent, elem));
			Deployment = LoadList(File, this, xelem, "deployment", (file, parent, elem) => Elements.Uml.Deployment.Load(file, parent, elem));
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			// Plain strings are read from an attribute or an element of that name, not through a
			// Load overload.
			Name = xelem.GetAttributeOrElementValue("name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
			OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
			OwningTemplateParameter = Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
			TemplateParameter = Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
		}

		/// <summary>
		/// Writes the base content first, then the properties in a fixed order. Each single object
		/// is cast to IXmiElement and saved under its property name. The null-conditional skips it
		/// when it is null or does not implement IXmiElement.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);

			(Classifier as IXmiElement)?.Save(xw, "classifier");
			(Enumeration as IXmiElement)?.Save(xw, "enumeration");
			SaveArray(xw, "slot", Slot);
			(Specification as IXmiElement)?.Save(xw, "specification");
			SaveArray(xw, "deployedElement", DeployedElement);
			SaveArray(xw, "deployment", Deployment);
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "clientDependency", ClientDependency);
			(NameExpression as IXmiElement)?.Save(xw, "nameExpression");
			(Namespace as IXmiElement)?.Save(xw, "namespace");

			// Written only when set, and always as a child element, even if it was read from an
			// attribute.
			if (!(QualifiedName is null))
				xw.WriteElementString("qualifiedName", QualifiedName);

			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			(Owner as IXmiElement)?.Save(xw, "owner");
			(OwningTemplateParameter as IXmiElement)?.Save(xw, "owningTemplateParameter");
			(TemplateParameter as IXmiElement)?.Save(xw, "templateParameter");
		}
	}
}
