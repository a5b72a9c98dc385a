/*
 * Represents a UML string expression that is read from and written back to XMI XML. Two static
 * Load overloads build an instance either from a named child element or attribute of a parent, or
 * from an element directly. Each overload first gives the base XmiElement loader a chance and
 * keeps its result only if it implements IStringExpression. LoadContent fills every property from
 * the element, recursing through this class's own Load for nested expressions. SaveContent writes
 * the same properties back in a fixed order, after the base members.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using GarreTix.Common.Utils;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	//
	//	 Class: StringExpression
	//	
	public class StringExpression : XmiElement, IStringExpression
	{
		//
		//	 Section: Constructor
		//	
		//
		internal StringExpression(XmiFile file, XmiElement parent) : base (file, parent)
		{
			// Tags the instance with the string-expression XMI type. Both Load overloads reach
			// this constructor when the base loader yields nothing usable.
			this.XmiType = XmiType.UmlStringExpression;
		}

		//
		//	 Section: Static Methods
		//	
		//
		public new static IStringExpression Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement parentXElem, string name)
		{
			// Resolves the member called name under parentXElem. A null parent, or a parent with
			// neither a child element nor an attribute of that name, gives null rather than an
			// empty object.
			if (parentXElem == null)
				return null;
			// The base loader's result is kept only if it is an IStringExpression; the as cast
			// turns null, or an object of another type, into null so the code below builds a fresh
			// instance.
			IStringExpression e = (XmiElement.Load(file, owner, parentXElem, name)) as IStringExpression;
			if (e != null)
				return e;
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
				return null;
			e = new StringExpression(file, owner);
			// The attribute form is used only when no child element exists. When both are present
			// the child element wins and its content is loaded in full; the attribute value alone
			// becomes a reference through SetReferenceFromAttribute.
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				e.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)));
			else
				((StringExpression)e).LoadContent(parentXElem.Element(name));
			return e;
		}

		//
		//	 Section: Public Static Methods
		//
		public new static IStringExpression Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement xelem)
		{
			// Loads directly from xelem, which is itself the expression element rather than its
			// parent. This is the overload the SubExpression list lambda calls for each item.
			if (xelem == null)
				return null;
			IStringExpression e = (XmiElement.Load(file, owner, xelem)) as IStringExpression;
			if (e == null)
			{
				// Only reached when the base loader returned nothing of this interface. The new
				// object is filled from the same xelem.
				e = new StringExpression(file, owner);
				((StringExpression)e).LoadContent(xelem);
			}
			return e;
		}


		//
		//	 Section: Properties
		//	

		public IStringExpression OwningExpression
		{
			get { return _owningExpression; }
			set { _owningExpression = value; }
		}
		private IStringExpression _owningExpression = null;
			
		public List<IStringExpression> SubExpression
		{
			get { return _subExpression; }
			set { _subExpression = value; }
		}
		/// <summary>
		/// Starts as an empty list, so reading SubExpression before any load gives no items rather
		/// than null. The setter replaces the list outright, and LoadContent does so on every load.
		/// </summary>
		private List<IStringExpression> _subExpression = new List<IStringExpression>();
			
		public ITemplateSignature OwnedTemplateSignature
		{
			get { return _ownedTemplateSignature; }
			set { _ownedTemplateSignature = value; }
		}
		private ITemplateSignature _ownedTemplateSignature = null;
			
		public List<ITemplateBinding> TemplateBinding
		{
			get { return _templateBinding; }
			set { _templateBinding = value; }
		}
		private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();
			
		public List<IValueSpecification> Operand
		{
			get { return _operand; }
			set { _operand = value; }
		}
		private List<IValueSpecification> _operand = new List<IValueSpecification>();
			
		public string Symbol
		{
			get { return _symbol; }
			set { _symbol = value; }
		}
		private string _symbol = null;
		
		public List<IComment> OwnedComment
		{
			get { return _ownedComment; }
			set { _ownedComment = value; }
		}
		private List<IComment> _ownedComment = new List<IComment>();
		
		public List<IRedefinableElement> OwnedElement
		{
			get { return _ownedElement; }
			set { _ownedElement = value; }
		}
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		
		public IRedefinableElement Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}
		private IRedefinableElement _owner = null;
		
		public IType Type
		{
			get { return _type; }
			set { _type = value; }
		}
		private IType _type = null;
		
		public VisibilityKind Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
		}
		/// <summary>
		/// VisibilityKind is a reference type here, so null means no visibility was given.
		/// SaveContent then writes no visibility element.
		/// </summary>
		private VisibilityKind _visibility = null;
		
		public List<IDependency> ClientDependency
		{
			get { return _clientDependency; }
			set { _clientDependency = value; }
		}
		private List<IDependency> _clientDependency = new List<IDependency>();
		
		public IStringExpression NameExpression
		{
			get { return _nameExpression; }
			set { _nameExpression = value; }
		}
		private IStringExpression _nameExpression = null;
		
		public INamespace Namespace
		{
			get { return _namespace; }
			set { _namespace = value; }
		}
		private INamespace _namespace = null;
		
		public string QualifiedName
		{
			get { return _qualifiedName; }
			set { _qualifiedName = value; }
		}
		private string _qualifiedName = null;
		
		public ITemplateParameter OwningTemplateParameter
		{
			get { return _owningTemplateParameter; }
			set { _owningTemplateParameter = value; }
		}
		private ITemplateParameter _owningTemplateParameter = null;
		
		public ITemplateParameter TemplateParameter
		{
			get { return _templateParameter; }
			set { _templateParameter = value; }
		}
		private ITemplateParameter _templateParameter = null;
		

		//
		//	 Section: Non Public, Interface Properties
		//	
		
		ITemplateSignature ITemplateableElement.OwnedTemplateSignature
		{
			// Each explicit interface member forwards to the public property of the same name.
			// Both views therefore share one backing field, and a value set through either one is
			// seen through the other.
			get { return this.OwnedTemplateSignature; }
			set { this.OwnedTemplateSignature = value; }
		}
		
		List<ITemplateBinding> ITemplateableElement.TemplateBinding
		{
			get { return this.TemplateBinding; }
			set { this.TemplateBinding = value; }
		}
		
		List<IValueSpecification> IExpression.Operand
		{
			get { return this.Operand; }
			set { this.Operand = value; }
		}
		
		string IExpression.Symbol
		{
			get { return this.Symbol; }
			set { this.Symbol = value; }
		}
		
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
		
		IType ITypedElement.Type
		{
			get { return this.Type; }
			set { this.Type = value; }
		}
		
		List<IDependency> INamedElement.ClientDependency
		{
			get { return this.ClientDependency; }
			set { this.ClientDependency = value; }
		}
		
		string INamedElement.Name
		{
			// Name is not declared in this class, so this forwards to the inherited member.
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
		
		ITemplateParameter IParameterableElement.OwningTemplateParameter
		{
			get { return this.OwningTemplateParameter; }
			set { this.OwningTemplateParameter = value; }
		}
		
		ITemplateParameter IParameterableElement.TemplateParameter
		{
			get { return this.TemplateParameter; }
			set { this.TemplateParameter = value; }
		}
		
		//
		//	 Section: Methods
		//
		protected override void LoadContent(XElement xelem)
		{
			// A null element leaves every property at its current value. Base members are loaded
			// first, before any of this class's own.
			if (xelem == null)
				return;
			// XmiElement members
			base.LoadContent(xelem);
			// Expression members
			this.OwningExpression = Load(File, this, xelem, "owningExpression");
			// Each subExpression item goes through the single-element Load overload, so nested
			// expressions are built recursively to any depth.
			this.SubExpression = LoadList<IStringExpression>(File, this, xelem, "subExpression", (file, parent, elem) => Load(file, parent, elem));
			// TemplateableElement members
			this.OwnedTemplateSignature = TemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
			this.TemplateBinding = LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem));
			// StringExpression code
			this.Operand = LoadList<IValueSpecification>(File, this, xelem, "operand", (file, parent, elem) => ValueSpecification.Load(file, parent, elem));
			// Symbol may come either from an attribute or from a child element. SaveContent always
			// writes it back as a child element.
			this.Symbol = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "symbol");
			// Element members
			this.OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			this.OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			this.Owner = RedefinableElement.Load(File, this, xelem, "owner");
			// TypedElement members
			this.Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(File, this, xelem, "type");
			// NamedElement members
			this.Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			this.ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			// Name and QualifiedName are plain strings read the same way as Symbol. NameExpression
			// on the next line is a full nested expression.
			this.Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
			this.NameExpression = Load(File, this, xelem, "nameExpression");
			this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			this.QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			// ParameterableElement members
			this.OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
			this.TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
		}


		/// <summary>
		/// Writes base members first, then this class's members in a fixed order. Single references
		/// are written only when non-null; lists go through SaveArray.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			// XmiElement members
			base.SaveContent(xw);
			// Expression members
			this.OwningExpression?.Save(xw, "owningExpression");
			SaveArray(xw, "subExpression", this.SubExpression);
			// TemplateableElement members
			this.OwnedTemplateSignature?.Save(xw, "ownedTemplateSignature");
			SaveArray(xw, "templateBinding", this.TemplateBinding);
			// StringExpression code
			SaveArray(xw, "operand", this.Operand);
			// A null Symbol produces no element at all. A symbol read from an attribute is written
			// back as a symbol element.
			if (this.Symbol != null)
				xw.WriteElementString("symbol", this.Symbol);
			// Element members
			SaveArray(xw, "ownedComment", this.OwnedComment);
			SaveArray(xw, "ownedElement", this.OwnedElement);
			this.Owner?.Save(xw, "owner");
			// TypedElement members
			this.Type?.Save(xw, "type");
			// NamedElement members
			this.Visibility?.Save(xw, "visibility");
			SaveArray(xw, "clientDependency", this.ClientDependency);
			this.NameExpression?.Save(xw, "nameExpression");
			this.Namespace?.Save(xw, "namespace");
			// Same rule as Symbol: omitted when null, and emitted as an element even if it was
			// read from an attribute.
			if (this.QualifiedName != null)
				xw.WriteElementString("qualifiedName", this.QualifiedName);
			// ParameterableElement members
			this.OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
			// The template parameter is the last member written, so nothing follows it inside this
			// element.
			this.TemplateParameter?.Save(xw, "templateParameter");
		}

	}

}
