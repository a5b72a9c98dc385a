/*
 * Represents a UML structural feature that is loaded from and saved to XMI XML. It carries
 * multiplicity bounds, type, feature, naming and redefinition data. Two static Load overloads
 * either resolve a named child or attribute of a parent element, or load an element directly. In
 * both, the base XmiElement loader is tried first. LoadContent reads flags and integers through
 * parsing helpers that take fallback values. SaveContent writes the five boolean flags as
 * attributes before any base or child content, because the XML writer only accepts attributes
 * while the start tag is still open.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using GarreTix.Common.Utils;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	//
	//	 Class: StructuralFeature
	//	
	public class StructuralFeature : XmiElement, IStructuralFeature
	{
		//
		//	 Section: Private Members
		//	
		private bool _isReadOnly = false;
		/// <summary>
		/// Flag defaults apply to a freshly constructed object. IsUnique alone starts true, and
		/// LoadContent supplies true as the fallback for it as well.
		/// </summary>
		private bool _isOrdered = false;
		private bool _isUnique = true;
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private List<IDependency> _clientDependency = new List<IDependency>();
		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		/// <summary>
		/// All list fields start empty rather than null. Their setters and LoadContent replace them
		/// wholesale.
		/// </summary>
		private List<IClassifier> _redefinitionContext = new List<IClassifier>();

		//
		//	 Section: Constructor
		//	
		//
		public StructuralFeature(XmiFile file, XmiElement parent) : base (file, parent)
		{
		}

		//
		//	 Section: Static Methods
		//	
		//
		public new static IStructuralFeature Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement parentXElem, string name)
		{
			// A null parent, or one with neither a child element nor an attribute named name,
			// returns null. The base loader's result is used only when it implements
			// IStructuralFeature.
			if (parentXElem == null)
				return null;
			IStructuralFeature e = (XmiElement.Load(file, owner, parentXElem, name)) as IStructuralFeature;
			if (e != null)
				return e;
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
				return null;
			e = new StructuralFeature(file, owner);
			// An attribute is treated as a reference only when there is no child element of the
			// same name. If both exist, the child element is loaded in full.
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				e.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)));
			else
				((StructuralFeature)e).LoadContent(parentXElem.Element(name));
			return e;
		}

		//
		//	 Section: Public Static Methods
		//
		public new static IStructuralFeature Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement xelem)
		{
			// Loads xelem itself as the feature element. A new instance is built only when the
			// base loader's result, after the as cast, is null.
			if (xelem == null)
				return null;
			IStructuralFeature e = (XmiElement.Load(file, owner, xelem)) as IStructuralFeature;
			if (e == null)
			{
				e = new StructuralFeature(file, owner);
				((StructuralFeature)e).LoadContent(xelem);
			}
			return e;
		}


		//
		//	 Section: Properties
		//	

		public bool IsReadOnly
		{
			get { return _isReadOnly; }
			set { _isReadOnly = value; }
		}
		

		public bool IsOrdered
		{
			get { return _isOrdered; }
			set { _isOrdered = value; }
		}
		

		public bool IsUnique
		{
			get { return _isUnique; }
			set { _isUnique = value; }
		}
		

		/// <summary>
		/// Lower is a plain int defaulting to 0. LoadContent also falls back to 0, so a missing
		/// lower reads as 0.
		/// </summary>
		public int Lower
		{
			get { return _lower; }
			set { _lower = value; }
		}
		private int _lower = 0;
		
		public IValueSpecification LowerValue
		{
			get { return _lowerValue; }
			set { _lowerValue = value; }
		}
		private IValueSpecification _lowerValue = null;
		
		/// <summary>
		/// Upper is nullable; null means no upper bound was read. SaveContent omits the upper
		/// element in that case.
		/// </summary>
		public int? Upper
		{
			get { return _upper; }
			set { _upper = value; }
		}
		private int? _upper = null;
		
		public IValueSpecification UpperValue
		{
			get { return _upperValue; }
			set { _upperValue = value; }
		}
		private IValueSpecification _upperValue = null;
		
		public IType Type
		{
			get { return _type; }
			set { _type = value; }
		}
		private IType _type = null;
		
		public IClassifier FeaturingClassifier
		{
			get { return _featuringClassifier; }
			set { _featuringClassifier = value; }
		}
		private IClassifier _featuringClassifier = null;
		
		public bool IsStatic
		{
			get { return _isStatic; }
			set { _isStatic = value; }
		}
		private bool _isStatic = false;
		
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
		private IRedefinableElement _owner = null;
		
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
		
		public VisibilityKind Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
		}
		private VisibilityKind _visibility = null;
		
		public bool IsLeaf
		{
			get { return _isLeaf; }
			set { _isLeaf = value; }
		}
		private bool _isLeaf = false;
		
		public List<IRedefinableElement> RedefinedElement
		{
			get { return _redefinedElement; }
			set { _redefinedElement = value; }
		}
		
		public List<IClassifier> RedefinitionContext
		{
			get { return _redefinitionContext; }
			set { _redefinitionContext = value; }
		}
		

		//
		//	 Section: Non Public, Interface Properties
		//	
		
		bool IMultiplicityElement.IsOrdered
		{
			// Explicit interface members forward to the public properties. Each value therefore
			// lives in one field, whichever view reads or writes it.
			get { return this.IsOrdered; }
			set { this.IsOrdered = value; }
		}
		
		bool IMultiplicityElement.IsUnique
		{
			get { return this.IsUnique; }
			set { this.IsUnique = value; }
		}
		
		int IMultiplicityElement.Lower
		{
			get { return this.Lower; }
			set { this.Lower = value; }
		}
		
		IValueSpecification IMultiplicityElement.LowerValue
		{
			get { return this.LowerValue; }
			set { this.LowerValue = value; }
		}
		
		int? IMultiplicityElement.Upper
		{
			get { return this.Upper; }
			set { this.Upper = value; }
		}
		
		IValueSpecification IMultiplicityElement.UpperValue
		{
			get { return this.UpperValue; }
			set { this.UpperValue = value; }
		}
		
		IType ITypedElement.Type
		{
			get { return this.Type; }
			set { this.Type = value; }
		}
		
		IClassifier IFeature.FeaturingClassifier
		{
			get { return this.FeaturingClassifier; }
			set { this.FeaturingClassifier = value; }
		}
		
		bool IFeature.IsStatic
		{
			get { return this.IsStatic; }
			set { this.IsStatic = value; }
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
		
		List<IDependency> INamedElement.ClientDependency
		{
			get { return this.ClientDependency; }
			set { this.ClientDependency = value; }
		}
		
		/// <summary>
		/// Name has no field in this class, so it forwards to the inherited member.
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
		
		bool IRedefinableElement.IsLeaf
		{
			get { return this.IsLeaf; }
			set { this.IsLeaf = value; }
		}
		
		List<IRedefinableElement> IRedefinableElement.RedefinedElement
		{
			get { return this.RedefinedElement; }
			set { this.RedefinedElement = value; }
		}
		
		List<IClassifier> IRedefinableElement.RedefinitionContext
		{
			get { return this.RedefinitionContext; }
			set { this.RedefinitionContext = value; }
		}
		
		//
		//	 Section: Methods
		//
		protected override void LoadContent(XElement xelem)
		{
			// A null element changes nothing. Otherwise the base members are loaded before this
			// class's own.
			if (xelem == null)
				return;
			// XmiElement members
			base.LoadContent(xelem);
			// StructuralFeature code
			this.IsReadOnly = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isReadOnly"));
			// MultiplicityElement members
			this.IsOrdered = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isOrdered"));
			// The explicit true second argument matches the field default, keeping IsUnique true
			// when the source does not give it.
			this.IsUnique = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isUnique"), true);
			// Read as text from an attribute or child element and parsed with the invariant
			// culture, falling back to 0. For example, lower="3" gives 3, and no lower gives 0.
			this.Lower = GarreTix.Common.Utils.Parsers.ParseIntInvariant(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "lower"), 0);
			this.LowerValue = ValueSpecification.Load(File, this, xelem,"lowerValue");
			// The nullable parser's fallback is null, so a missing upper leaves Upper null. For
			// example, upper="5" gives 5.
			this.Upper = GarreTix.Common.Utils.Parsers.ParseNullableIntInvariant(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "upper"), null);
			this.UpperValue = ValueSpecification.Load(File, this, xelem,"upperValue");
			// TypedElement members
			this.Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(File, this, xelem,"type");
			// Feature members
			this.FeaturingClassifier = Classifier.Load(File, this, xelem,"featuringClassifier");
			this.IsStatic = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isStatic"));
			// Element members
			this.OwnedComment = LoadList<IComment>(File, this, xelem,"ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			this.OwnedElement = LoadList<IRedefinableElement>(File, this, xelem,"ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			this.Owner = RedefinableElement.Load(File, this, xelem,"owner");
			// NamedElement members
			this.ClientDependency = LoadList<IDependency>(File, this, xelem,"clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			this.Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
			// The name expression is delegated to StringExpression.Load, which may recurse into
			// further nested expressions.
			this.NameExpression = StringExpression.Load(File, this, xelem,"nameExpression");
			this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem,"namespace");
			this.QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			this.Visibility = VisibilityKind.Load(File, this, xelem,"visibility");
			// RedefinableElement members
			this.IsLeaf = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			// Each redefinedElement item is built through RedefinableElement.Load, and each
			// redefinitionContext item through Classifier.Load.
			this.RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem,"redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			this.RedefinitionContext = LoadList<IClassifier>(File, this, xelem,"redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
		}


		/// <summary>
		/// The caller must have an element start tag open on xw. The five flags are written as
		/// attributes before base.SaveContent, since XmlTextWriter throws if WriteAttributeString
		/// follows child content.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			// The flags are written from the fields on every save, even when false. A flag missing
			// on load is therefore explicit after a round trip.
			xw.WriteAttributeString("isReadOnly", XmlUtils.BooleanToString(this._isReadOnly));
			xw.WriteAttributeString("isOrdered", XmlUtils.BooleanToString(this._isOrdered));
			xw.WriteAttributeString("isUnique", XmlUtils.BooleanToString(this._isUnique));
			xw.WriteAttributeString("isStatic", XmlUtils.BooleanToString(this._isStatic));
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(this._isLeaf));
			// XmiElement members
			base.SaveContent(xw);
			// MultiplicityElement members
			xw.WriteElementString("lower", this.Lower.ToString(System.Globalization.CultureInfo.InvariantCulture));
			this.LowerValue?.Save(xw, "lowerValue");
			// Lower is written on every save, so a missing lower comes back as <lower>0</lower>.
			// Upper is written only when it has a value; for example, 5 becomes <upper>5</upper>
			// in invariant-culture digits.
			if (this.Upper.HasValue)
				xw.WriteElementString("upper", this.Upper.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			this.UpperValue?.Save(xw, "upperValue");
			// TypedElement members
			this.Type?.Save(xw, "type");
			// Feature members
			this.FeaturingClassifier?.Save(xw, "featuringClassifier");
			// Element members
			SaveArray(xw, "ownedComment", this.OwnedComment);
			SaveArray(xw, "ownedElement", this.OwnedElement);
			this.Owner?.Save(xw, "owner");
			// NamedElement members
			SaveArray(xw, "clientDependency", this.ClientDependency);
			this.NameExpression?.Save(xw, "nameExpression");
			this.Namespace?.Save(xw, "namespace");
			// QualifiedName is omitted when null. A value read from an attribute is written back
			// as an element.
			if (this.QualifiedName != null)
				xw.WriteElementString("qualifiedName", this.QualifiedName);
			this.Visibility?.Save(xw, "visibility");
			// RedefinableElement members
			SaveArray(xw, "redefinedElement", this.RedefinedElement);
			// Redefinition lists are written last, after all naming members.
			SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
		}

	}
}
