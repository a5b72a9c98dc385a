/*
 * Reads and writes a GeneralizationSet model element from XMI XML. It covers its generalizations,
 * its covering and disjoint flags, its powertype, its template parameters and its named-element
 * data. The two static Load overloads build an instance only when XmiElement.Load yields no
 * IGeneralizationSet, then fill it through LoadContent. SaveContent first writes the two flags as
 * attributes, then the base content and every member in the same order they are loaded. The
 * explicit interface members forward to the public properties, so the class view and the interface
 * views share one set of fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class GeneralizationSet : XmiElement, IGeneralizationSet
	{
		#region Fields
		/// <summary>
		/// Every list field starts empty and non-null; LoadContent replaces each one with the list
		/// returned by XmiElement.LoadList.
		/// </summary>
		private List<IGeneralization> _generalization = new List<IGeneralization>();
		/// <summary>
		/// Both flags default to false. LoadContent passes no fallback to GetBoolean for them,
		/// unlike isSubstitutable in Generalization.
		/// </summary>
		private bool _isCovering;
		private bool _isDisjoint;
		private IClassifier _powertype;
		private VisibilityKind _visibility;
		private ITemplateParameter _owningTemplateParameter;
		private ITemplateParameter _templateParameter;
		private List<IDependency> _clientDependency = new List<IDependency>();
		private IStringExpression _nameExpression;
		private INamespace _namespace;
		private string _qualifiedName;
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;
		#endregion

		#region Properties
		public List<IGeneralization> Generalization
		{
			get { return _generalization; }
			set { _generalization = value; }
		}

		public bool IsCovering
		{
			get { return _isCovering; }
			set { _isCovering = value; }
		}

		public bool IsDisjoint
		{
			get { return _isDisjoint; }
			set { _isDisjoint = value; }
		}

		public IClassifier Powertype
		{
			get { return _powertype; }
			set { _powertype = value; }
		}

		public VisibilityKind Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
		}

		public ITemplateParameter OwningTemplateParameter
		{
			get { return _owningTemplateParameter; }
			set { _owningTemplateParameter = value; }
		}

		public ITemplateParameter TemplateParameter
		{
			get { return _templateParameter; }
			set { _templateParameter = value; }
		}

		public List<IDependency> ClientDependency
		{
			get { return _clientDependency; }
			set { _clientDependency = value; }
		}

		public IStringExpression NameExpression
		{
			get { return _nameExpression; }
			set { _nameExpression = value; }
		}

		public INamespace Namespace
		{
			get { return _namespace; }
			set { _namespace = value; }
		}

		public string QualifiedName
		{
			get { return _qualifiedName; }
			set { _qualifiedName = value; }
		}

		public List<IComment> OwnedComment
		{
			get { return _ownedComment; }
			set { _ownedComment = value; }
		}

		public List<IRedefinableElement> OwnedElement
		{
			get { return _ownedElement; }
			set { _ownedElement = value; }
		}

		public IRedefinableElement Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}
		#endregion

		#region IParameterableElement Members
		/// <summary>
		/// The IParameterableElement, INamedElement and IElement members below only forward to the
		/// public properties.
		/// </summary>
		ITemplateParameter IParameterableElement.OwningTemplateParameter
		{
			get { return OwningTemplateParameter; }
			set { OwningTemplateParameter = value; }
		}

		ITemplateParameter IParameterableElement.TemplateParameter
		{
			get { return this.TemplateParameter; }
			set { this.TemplateParameter = value; }
		}
		#endregion

		#region INamedElement Members
		List<IDependency> INamedElement.ClientDependency
		{
			get { return ClientDependency; }
			set { ClientDependency = value; }
		}

		/// <summary>
		/// No field backs Name here; it forwards to the Name inherited from XmiElement, which
		/// LoadContent sets from the name attribute or element.
		/// </summary>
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

		#region IElement Members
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

		#region Construction
		/// <summary>
		/// Internal constructor used by the Load methods; it sets the XMI type tag before content
		/// is read.
		/// </summary>
		internal GeneralizationSet(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			this.XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlGeneralizationSet;
		}
		#endregion

		#region Loading
		/// <summary>
		/// Returns null for a null parent, or when XmiElement.Load gives no IGeneralizationSet and
		/// there is neither a child element nor an attribute called name. An attribute alone is
		/// treated as a reference; otherwise the child element is loaded in full.
		/// </summary>
		public static IGeneralizationSet Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
				return null;

			// The as cast turns a result of another element type into null, and a fresh
			// GeneralizationSet is then built from the XML.
			IGeneralizationSet value = XmiElement.Load(file, owner, parentXElem, name) as IGeneralizationSet;
			if (value == null)
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;

				value = new GeneralizationSet(file, owner);
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					value.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					((GeneralizationSet)value).LoadContent(parentXElem.Element(name));
			}
			return value;
		}

		/// <summary>
		/// Used by LoadList delegates, where xelem is already the set's own element, so no name
		/// lookup or reference case applies.
		/// </summary>
		public static IGeneralizationSet Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;

			IGeneralizationSet value = XmiElement.Load(file, owner, xelem) as IGeneralizationSet;
			if (value == null)
			{
				value = new GeneralizationSet(file, owner);
				((GeneralizationSet)value).LoadContent(xelem);
			}
			return value;
		}

		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
				return;

			// The base content is read before this class's own properties.
			base.LoadContent(xelem);

			// Written in full because inside this class the bare name Generalization refers to the
			// list property, not the type.
			this.Generalization = XmiElement.LoadList<IGeneralization>(this.File, this, xelem, "generalization",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{
					return ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem);
				});
			// Example: isCovering="true" sets the flag. For a missing entry, the result is
			// whatever GetBoolean returns without a fallback argument.
			this.IsCovering = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isCovering"));
			this.IsDisjoint = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isDisjoint"));
			this.Powertype = Classifier.Load(this.File, this, xelem, "powertype");
			this.Visibility = VisibilityKind.Load(this.File, this, xelem, "visibility");
			// The TemplateParameter type is written in full because this class also has a property
			// named TemplateParameter. The same load feeds both OwningTemplateParameter and
			// TemplateParameter from different child names.
			this.OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(this.File, this, xelem, "owningTemplateParameter");
			this.TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(this.File, this, xelem, "templateParameter");
			this.ClientDependency = XmiElement.LoadList<IDependency>(this.File, this, xelem, "clientDependency",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{
					return Dependency.Load(file, parent, elem);
				});
			// Name and QualifiedName are plain strings, read from either an attribute or an
			// element through XmlUtils, rather than loaded as model elements.
			this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			this.NameExpression = StringExpression.Load(this.File, this, xelem, "nameExpression");
			this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(this.File, this, xelem, "namespace");
			this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			this.OwnedComment = XmiElement.LoadList<IComment>(this.File, this, xelem, "ownedComment",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{
					return Comment.Load(file, parent, elem);
				});
			this.OwnedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "ownedElement",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{
					return RedefinableElement.Load(file, parent, elem);
				});
			this.Owner = RedefinableElement.Load(this.File, this, xelem, "owner");
		}
		#endregion

		#region Saving
		public override void SaveContent(XmlTextWriter xw)
		{
			// Both flags are written as attributes on every save, even when false. They must come
			// before base.SaveContent, because XmlTextWriter does not accept attributes once child
			// content has been written.
			xw.WriteAttributeString("isCovering", XmlUtils.BooleanToString(this._isCovering));
			xw.WriteAttributeString("isDisjoint", XmlUtils.BooleanToString(this._isDisjoint));

			base.SaveContent(xw);
			// The generalization list is written first after the base content, in line with the
			// load order. SaveArray runs even for an empty list.
			this.SaveArray(xw, "generalization", this.Generalization);
			if (this.Powertype != null)
				this.Powertype.Save(xw, "powertype");
			if (this.Visibility != null)
				this.Visibility.Save(xw, "visibility");
			// Template parameters, name expression, namespace and owner are written only when set,
			// so a null on load round-trips as an absent element.
			if (this.OwningTemplateParameter != null)
				this.OwningTemplateParameter.Save(xw, "owningTemplateParameter");
			if (this.TemplateParameter != null)
				this.TemplateParameter.Save(xw, "templateParameter");
			this.SaveArray(xw, "clientDependency", this.ClientDependency);
			if (this.NameExpression != null)
				this.NameExpression.Save(xw, "nameExpression");
			if (this.Namespace != null)
				this.Namespace.Save(xw, "namespace");
			// QualifiedName is written as a plain text element, and LoadContent reads it back
			// through GetAttributeOrElementValue.
			if (this.QualifiedName != null)
				xw.WriteElementString("qualifiedName", this.QualifiedName);
			this.SaveArray(xw, "ownedComment", this.OwnedComment);
			this.SaveArray(xw, "ownedElement", this.OwnedElement);
			if (this.Owner != null)
				this.Owner.Save(xw, "owner");
		}
		#endregion
	}
}
