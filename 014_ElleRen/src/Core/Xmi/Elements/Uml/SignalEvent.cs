using System;

using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Xml;
using GarreTix.Controls;
using ElleRen.Core.Xmi;

using GarreTix.Common;
using GarreTix.Common.Utils;
namespace ElleRen.Core.Xmi.Elements.Uml;  
	/// <summary>
	/// \brief The interface Signal Event represents the specification of the receipt of a particular signal instance.
	/// </summary>
	public  class SignalEvent : XmiElement, ISignalEvent {
		internal SignalEvent(XmiFile file, XmiElement parent) : base(file, parent) { XmiType = Elements.XmiType.UmlSignalEvent; }

		/// <summary>
		/// Loads the property called name under parentXElem. A child element is read in full, while
		/// an attribute on its own becomes a reference to an element defined elsewhere.
		/// </summary>
		public new static ISignalEvent Load(XmiFile file, XmiElement owner, XElement parentXElem, string name) {
			if (parentXElem == null) return null;
			// An element the base loader already returns as an ISignalEvent is reused as is. Any
			// other result falls through to a new instance.
			ISignalEvent element = XmiElement.Load(file, owner, parentXElem, name) as ISignalEvent;
			if (element == null){
				// When neither form is present the property is unset, so callers get null rather
				// than an empty event.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				element = new SignalEvent(file, owner);
				// When both a child element and an attribute exist, the child element wins and the
				// attribute is ignored.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					((XmiElement)element).SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					((SignalEvent)element).LoadContent(parentXElem.Element(name));
			}
			return element;
		}

		/// Load the SignalEvent from the XElem.  
		public new static ISignalEvent Load(XmiFile file, XmiElement owner, XElement xelem) {
			// Loads from xelem itself rather than from a named child. A null xelem gives null.
			if (null == xelem) return null;
			ISignalEvent element = XmiElement.Load(file, owner, xelem) as ISignalEvent;
			if (null == element) {
				element = new SignalEvent(file, owner);
				((SignalEvent)element).LoadContent(xelem);
			}
			return element;
		}

		protected override void LoadContent(XElement xelem) {
			if (null == xelem) return;
			base.LoadContent(xelem);
            // The type name is written out in full because inside this class Signal names the
            // ISignal property, and Signal.Load would bind to that property instead of the static
            // loader. The same holds for TemplateParameter and Namespace below.
            Signal = ElleRen.Core.Xmi.Elements.Uml.Signal.Load(File, this, xelem, "signal");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
			TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
			// Each list load replaces the whole list rather than adding to the one created by the
			// field initialiser.
			ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => { return Dependency.Load(file, parent, elem); });
			// Name and QualifiedName may come from either an attribute or a child element.
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name"); ;
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName"); ;
			OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => { return Comment.Load(file, parent, elem); });
			// Owned elements of any kind are read through RedefinableElement.Load, so the list
			// holds them all as IRedefinableElement.
			OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		/// Save to the output stream.
		public override void SaveContent(XmlTextWriter xw) {
			// Properties are written in the same order LoadContent reads them, and unset
			// references write nothing.
			base.SaveContent(xw);
			((IXmiElement)Signal)?.Save(xw, "signal");
			Visibility?.Save(xw, "visibility");
			((IXmiElement)OwningTemplateParameter)?.Save(xw, "owningTemplateParameter");
			((IXmiElement)TemplateParameter)?.Save(xw, "templateParameter");
			SaveArray(xw, "clientDependency", ClientDependency);
			((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
			((IXmiElement)Namespace)?.Save(xw, "namespace");
			// A null QualifiedName writes no element, while an empty string still writes an empty
			// one. It is always written as a child element, even when it was read from an
			// attribute.
			if (null != QualifiedName) xw.WriteElementString("qualifiedName", QualifiedName);
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			((IXmiElement)Owner)?.Save(xw, "owner");
		}
	
		#region Attributes
			/// <summary>	\brief This association navigation gives the Signal that is used to define this signal event.	# isStatic=false isLeaf=false isOrdered=false isReadOnly=false isUnique=false defaultValue=null	  
			/// Data is directly associated.
			/// </summary>
		private ISignal _signal = null;
			/// <summary>
			/// Reference properties are plain fields with no checks. Null means unset and is
			/// skipped on save.
			/// </summary>
			public ISignal Signal { get { return _signal;} set { _signal = value;} }
		#endregion
		#region Attributes
			/// <summary>		# isStatic=false isLeaf=false isOrdered=false isReadOnly=false isUnique=false defaultValue=null	  
			/// Data is directly associated.
			/// </summary>
		private VisibilityKind _visibility = null;
			public VisibilityKind Visibility { get { return _visibility;} set { _visibility = value;} }
		#endregion
		#region Attributes
			/// <summary>	\brief The template parameter that owns this parameterable element. 	# isStatic=false isLeaf=false isOrdered=false isReadOnly=true isUnique=false defaultValue=null	  
			/// Data is directly associated.
			/// </summary>
		private ITemplateParameter _owningTemplateParameter = null;
			public ITemplateParameter OwningTemplateParameter { get { return _owningTemplateParameter;} set { _owningTemplateParameter = value;} }
		#endregion
		#region Attributes
			/// <summary>		# isStatic=false isLeaf=false isOrdered=false isReadOnly=false isUnique=false defaultValue=null	  
			/// Data is directly associated.
			/// </summary>
		private ITemplateParameter _templateParameter = null;
			public ITemplateParameter TemplateParameter { get { return _templateParameter;} set { _templateParameter = value;} }
		#endregion

		#region Attributes
			/// <summary>	\brief A collection of NamedElements identifying models from which the NamedElement can be imported.	# isStatic=false isLeaf=false isOrdered=false isReadOnly=true isUnique=false defaultValue=null	  
			/// Way to access the enumeration of the containees directly from the container.
			/// </summary>
		private List<IDependency> _clientDependency = new List<IDependency>();
			/// <summary>
			/// List properties start empty, but the setter accepts any list, including null.
			/// </summary>
			public List<IDependency> ClientDependency { get { return _clientDependency;} set { _clientDependency = value;} }
		#endregion
		#region Attributes
			/// <summary>		# isStatic=false isLeaf=false isOrdered=false isReadOnly=false isUnique=false defaultValue=null	  
			/// Data is directly associated.
			/// </summary>
		private IStringExpression _nameExpression = null;
			public IStringExpression NameExpression { get { return _nameExpression;} set { _nameExpression = value;} }
		#endregion
		#region Attributes
			/// <summary>	\brief The namespace that owns the NamedElement.	# isStatic=false isLeaf=false isOrdered=false isReadOnly=true isUnique=false defaultValue=null	  
			/// Data is directly associated.
			/// </summary>
		private INamespace _namespace = null;
			public INamespace Namespace { get { return _namespace;} set { _namespace = value;} }
		#endregion
		#region Attributes
			/// <summary>	\brief A name which allows the NamedElement to be identified within a hierarchy of nested Namespaces. It is constructed from the names of the containing namespaces starting at the root of the hierarchy and ending with the name of the NamedElement itself.	# isStatic=false isLeaf=false isOrdered=false isReadOnly=true isUnique=false defaultValue=null	  
			/// Data is directly associated.
			/// </summary>
		private string _qualifiedName = null;
			public string QualifiedName { get { return _qualifiedName;} set { _qualifiedName = value;} }
		#endregion

		#region Attributes
			/// <summary>	\brief The Comments owned by this element.	 isOrdered=false isUnique=false defaultValue=null	# isStatic=false isLeaf=false isOrdered=false isReadOnly=true isUnique=false defaultValue=null	  
			/// Way to access the enumeration of the containees directly from the container.
			/// </summary>
		private List<IComment> _ownedComment = new List<IComment>();
			public List<IComment> OwnedComment { get { return _ownedComment;} set { _ownedComment = value;} }
		#endregion
		#region Attributes
			/// <summary>		# isStatic=false isLeaf=false isOrdered=false isReadOnly=true isUnique=false defaultValue=null	  
			/// Way to access the enumeration of the containees directly from the container.
			/// </summary>
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
			public List<IRedefinableElement> OwnedElement { get { return _ownedElement;} set { _ownedElement = value;} }
		#endregion
		#region Attributes
			/// <summary>	\brief The owner of the element.	# isStatic=false isLeaf=false isOrdered=false isReadOnly=true isUnique=false defaultValue=null	  
			/// Data is directly associated.
			/// </summary>
		private IRedefinableElement _owner = null;
			public IRedefinableElement Owner { get { return _owner;} set { _owner = value;} }
		#endregion
		#region Properties to upcast to other base-types.

			/// <summary>
			/// Explicit interface members forward to the public properties, so every interface view
			/// reads and writes the same fields.
			/// </summary>
			ITemplateParameter IParameterableElement.OwningTemplateParameter { get { return this.OwningTemplateParameter;} set { this.OwningTemplateParameter = value;} }
			ITemplateParameter IParameterableElement.TemplateParameter { get { return this.TemplateParameter;} set { this.TemplateParameter = value;} }

			List<IDependency> INamedElement.ClientDependency { get { return this.ClientDependency;} set { this.ClientDependency = value;} }
			/// <summary>
			/// Name is not declared in this class and comes from a base type.
			/// </summary>
			String INamedElement.Name { get { return this.Name;} set { this.Name = value;} }
			IStringExpression INamedElement.NameExpression { get { return this.NameExpression;} set { this.NameExpression = value;} }
			INamespace INamedElement.Namespace { get { return this.Namespace;} set { this.Namespace = value;} }
			String INamedElement.QualifiedName { get { return this.QualifiedName;} set { this.QualifiedName = value;} }
			VisibilityKind INamedElement.Visibility { get { return this.Visibility;} set { this.Visibility = value;} }

			List<IComment> IElement.OwnedComment { get { return this.OwnedComment;} set { this.OwnedComment = value;} }
			List<IRedefinableElement> IElement.OwnedElement { get { return this.OwnedElement;} set { this.OwnedElement = value;} }
			IRedefinableElement IElement.Owner { get { return this.Owner;} set { this.Owner = value;} }
		#endregion
	}
