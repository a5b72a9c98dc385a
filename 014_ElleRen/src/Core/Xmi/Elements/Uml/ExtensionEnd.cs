/*
 * Models a UML extension end that is read from and written back to an XMI document, with each
 * feature held in its own field behind a plain get/set property. Besides its public properties,
 * the class implements IProperty, IConnectableElement, IDeploymentTarget, IStructuralFeature,
 * ITypedElement, IParameterableElement, INamedElement, IElement, IMultiplicityElement, IFeature
 * and IRedefinableElement explicitly, and each of those members forwards to the matching public
 * property, so every view reads and writes the same backing field. Data comes in through the two
 * static Load overloads, which return what XmiElement.Load gives back when that is an
 * IExtensionEnd, and otherwise build a new instance and fill it through LoadContent. SaveContent
 * writes the same features back out as attributes and child elements.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Xmi;
using ElleRen.Core.Xmi.Elements;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class ExtensionEnd : XmiElement, IExtensionEnd

    {
        /// <summary>
        /// Lower bound of the multiplicity; it stays 0 until LoadContent or a caller sets it, and
        /// SaveContent always writes it, even when it is 0.
        /// </summary>
        private int _lower;
        /// <summary>
        /// Stored as IStereotype, which is narrower than the IType used by ITypedElement.Type, so
        /// the interface setter below has to cast.
        /// </summary>
        private IStereotype _type;
        private AggregationKind _aggregation;
        private IAssociation _association;
        private IProperty _associationEnd;
        private IClass _class;
        private IDataType _datatype;
        private IValueSpecification _defaultValue;
        private IInterface _interface;
        private bool _isComposite;
        private bool _isDerived;
        private bool _isDerivedUnion;
        private bool _isID;
        private IProperty _opposite;
        private IAssociation _owningAssociation;
        /// <summary>
        /// Every list field starts out empty rather than null, but LoadContent replaces each one
        /// with the list returned by XmiElement.LoadList, and the public setters accept any
        /// reference, null included.
        /// </summary>
        private List<IProperty> _qualifier = new List<IProperty>();
        private List<IProperty> _redefinedProperty = new List<IProperty>();
        private List<IProperty> _subsettedProperty = new List<IProperty>();
        private List<IConnectorEnd> _end = new List<IConnectorEnd>();
        private IConnectableElementTemplateParameter _templateParameter;
        private List<IPackageableElement> _deployedElement = new List<IPackageableElement>();
        private List<IDeployment> _deployment = new List<IDeployment>();
        private bool _isReadOnly;
        private ITemplateParameter _owningTemplateParameter;
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;
        private bool _isOrdered;
        /// <summary>
        /// Starts as true, unlike the other flags, and LoadContent passes true to GetBoolean for
        /// isUnique, so a freshly built end and a loaded one agree on this value.
        /// </summary>
        private bool _isUnique = true;
        private IValueSpecification _lowerValue;
        /// <summary>
        /// Nullable upper bound, where null means no value; SaveContent writes the upper element
        /// only when this has a value.
        /// </summary>
        private int? _upper;
        private IValueSpecification _upperValue;
        private IClassifier _featuringClassifier;
        private bool _isStatic;
        private bool _isLeaf;
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();

        /// <summary>
        /// Plain accessor over _lower with no range check; IMultiplicityElement.Lower forwards
        /// here.
        /// </summary>
        public int Lower
        {
            get
            {
                return _lower;
            }
            set
            {
                _lower = value;
            }
        }

        /// <summary>
        /// Typed as IStereotype; a value that arrives through ITypedElement.Type is cast to this
        /// type before it is stored.
        /// </summary>
        public IStereotype Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public AggregationKind Aggregation
        {
            get
            {
                return _aggregation;
            }
            set
            {
                _aggregation = value;
            }
        }

        public IAssociation Association
        {
            get
            {
                return _association;
            }
            set
            {
                _association = value;
            }
        }

        public IProperty AssociationEnd
        {
            get
            {
                return _associationEnd;
            }
            set
            {
                _associationEnd = value;
            }
        }

        public IClass Class
        {
            get
            {
                return _class;
            }
            set
            {
                _class = value;
            }
        }

        public IDataType Datatype
        {
            get
            {
                return _datatype;
            }
            set
            {
                _datatype = value;
            }
        }

        public IValueSpecification DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                _defaultValue = value;
            }
        }

        public IInterface Interface
        {
            get
            {
                return _interface;
            }
            set
            {
                _interface = value;
            }
        }

        public bool IsComposite
        {
            get
            {
                return _isComposite;
            }
            set
            {
                _isComposite = value;
            }
        }

        public bool IsDerived
        {
            get
            {
                return _isDerived;
            }
            set
            {
                _isDerived = value;
            }
        }

        public bool IsDerivedUnion
        {
            get
            {
                return _isDerivedUnion;
            }
            set
            {
                _isDerivedUnion = value;
            }
        }

        public bool IsID
        {
            get
            {
                return _isID;
            }
            set
            {
                _isID = value;
            }
        }

        public IProperty Opposite
        {
            get
            {
                return _opposite;
            }
            set
            {
                _opposite = value;
            }
        }

        public IAssociation OwningAssociation
        {
            get
            {
                return _owningAssociation;
            }
            set
            {
                _owningAssociation = value;
            }
        }

        /// <summary>
        /// The setter swaps the whole list reference, so code that kept the old list will not see
        /// later changes; the other list properties behave the same way.
        /// </summary>
        public List<IProperty> Qualifier
        {
            get
            {
                return _qualifier;
            }
            set
            {
                _qualifier = value;
            }
        }

        public List<IProperty> RedefinedProperty
        {
            get
            {
                return _redefinedProperty;
            }
            set
            {
                _redefinedProperty = value;
            }
        }

        public List<IProperty> SubsettedProperty
        {
            get
            {
                return _subsettedProperty;
            }
            set
            {
                _subsettedProperty = value;
            }
        }

        public List<IConnectorEnd> End
        {
            get
            {
                return _end;
            }
            set
            {
                _end = value;
            }
        }

        public IConnectableElementTemplateParameter TemplateParameter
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

        public List<IPackageableElement> DeployedElement
        {
            get
            {
                return _deployedElement;
            }
            set
            {
                _deployedElement = value;
            }
        }

        public List<IDeployment> Deployment
        {
            get
            {
                return _deployment;
            }
            set
            {
                _deployment = value;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }
            set
            {
                _isReadOnly = value;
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

        public bool IsOrdered
        {
            get
            {
                return _isOrdered;
            }
            set
            {
                _isOrdered = value;
            }
        }

        /// <summary>
        /// Backs both this property and IMultiplicityElement.IsUnique; it defaults to true through
        /// _isUnique.
        /// </summary>
        public bool IsUnique
        {
            get
            {
                return _isUnique;
            }
            set
            {
                _isUnique = value;
            }
        }

        public IValueSpecification LowerValue
        {
            get
            {
                return _lowerValue;
            }
            set
            {
                _lowerValue = value;
            }
        }

        /// <summary>
        /// Backs IMultiplicityElement.Upper; LoadContent leaves it null when no upper value can be
        /// read.
        /// </summary>
        public int? Upper
        {
            get
            {
                return _upper;
            }
            set
            {
                _upper = value;
            }
        }

        public IValueSpecification UpperValue
        {
            get
            {
                return _upperValue;
            }
            set
            {
                _upperValue = value;
            }
        }

        public IClassifier FeaturingClassifier
        {
            get
            {
                return _featuringClassifier;
            }
            set
            {
                _featuringClassifier = value;
            }
        }

        public bool IsStatic
        {
            get
            {
                return _isStatic;
            }
            set
            {
                _isStatic = value;
            }
        }

        public bool IsLeaf
        {
            get
            {
                return _isLeaf;
            }
            set
            {
                _isLeaf = value;
            }
        }

        public List<IRedefinableElement> RedefinedElement
        {
            get
            {
                return _redefinedElement;
            }
            set
            {
                _redefinedElement = value;
            }
        }

        public List<IClassifier> RedefinitionContext
        {
            get
            {
                return _redefinitionContext;
            }
            set
            {
                _redefinitionContext = value;
            }
        }

        // Explicit interface implementations
        AggregationKind IProperty.Aggregation
        {
            // Every explicit member from here on forwards to the public property of the same name,
            // so changing a field's behaviour means editing only the public property.
            get { return this.Aggregation; }
            set { this.Aggregation = value; }
        }

        IAssociation IProperty.Association
        {
            get { return this.Association; }
            set { this.Association = value; }
        }

        IProperty IProperty.AssociationEnd
        {
            get { return this.AssociationEnd; }
            set { this.AssociationEnd = value; }
        }

        IClass IProperty.Class
        {
            get { return this.Class; }
            set { this.Class = value; }
        }

        IDataType IProperty.Datatype
        {
            get { return this.Datatype; }
            set { this.Datatype = value; }
        }

        IValueSpecification IProperty.DefaultValue
        {
            get { return this.DefaultValue; }
            set { this.DefaultValue = value; }
        }

        IInterface IProperty.Interface
        {
            get { return this.Interface; }
            set { this.Interface = value; }
        }

        bool IProperty.IsComposite
        {
            get { return this.IsComposite; }
            set { this.IsComposite = value; }
        }

        bool IProperty.IsDerived
        {
            get { return this.IsDerived; }
            set { this.IsDerived = value; }
        }

        bool IProperty.IsDerivedUnion
        {
            get { return this.IsDerivedUnion; }
            set { this.IsDerivedUnion = value; }
        }

        bool IProperty.IsID
        {
            get { return this.IsID; }
            set { this.IsID = value; }
        }

        IProperty IProperty.Opposite
        {
            get { return this.Opposite; }
            set { this.Opposite = value; }
        }

        IAssociation IProperty.OwningAssociation
        {
            get { return this.OwningAssociation; }
            set { this.OwningAssociation = value; }
        }

        List<IProperty> IProperty.Qualifier
        {
            get { return this.Qualifier; }
            set { this.Qualifier = value; }
        }

        List<IProperty> IProperty.RedefinedProperty
        {
            get { return this.RedefinedProperty; }
            set { this.RedefinedProperty = value; }
        }

        List<IProperty> IProperty.SubsettedProperty
        {
            get { return this.SubsettedProperty; }
            set { this.SubsettedProperty = value; }
        }

        List<IConnectorEnd> IConnectableElement.End
        {
            get { return this.End; }
            set { this.End = value; }
        }

        IConnectableElementTemplateParameter IConnectableElement.TemplateParameter
        {
            get { return this.TemplateParameter; }
            set { this.TemplateParameter = value; }
        }

        List<IPackageableElement> IDeploymentTarget.DeployedElement
        {
            get { return this.DeployedElement; }
            set { this.DeployedElement = value; }
        }

        List<IDeployment> IDeploymentTarget.Deployment
        {
            get { return this.Deployment; }
            set { this.Deployment = value; }
        }

        bool IStructuralFeature.IsReadOnly
        {
            get { return this.IsReadOnly; }
            set { this.IsReadOnly = value; }
        }

        /// <summary>
        /// The interface exposes IType, while this class stores only IStereotype.
        /// </summary>
        IType ITypedElement.Type
        {
            get { return this.Type; }
            // The explicit cast throws InvalidCastException when given an IType that is not an
            // IStereotype; null passes through and clears the type.
            set { this.Type = (IStereotype)value; }
        }

        ITemplateParameter IParameterableElement.OwningTemplateParameter
        {
            get { return this.OwningTemplateParameter; }
            set { this.OwningTemplateParameter = value; }
        }

        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get { return this.TemplateParameter; }
            // The same backing field serves IConnectableElement.TemplateParameter and this
            // IParameterableElement view, so any ITemplateParameter that is not an
            // IConnectableElementTemplateParameter makes the cast throw.
            set { this.TemplateParameter = (IConnectableElementTemplateParameter)value; }
        }

        List<IDependency> INamedElement.ClientDependency
        {
            get { return this.ClientDependency; }
            set { this.ClientDependency = value; }
        }

        string INamedElement.Name
        {
            // The class declares no Name of its own, so this forwards to the inherited Name that
            // LoadContent also assigns.
            get { return base.Name; }
            set { base.Name = value; }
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

        bool IMultiplicityElement.IsOrdered
        {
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

        /// <summary>
        /// Internal, so outside the assembly instances come only from the static Load methods; the
        /// parent is handed to XmiElement's constructor.
        /// </summary>
        internal ExtensionEnd(XmiFile file, XmiElement parent) : base(file, parent)
        {
            // Qualified with Elements so that it names the type and not the inherited XmiType
            // property being assigned.
            this.XmiType = Elements.XmiType.UmlExtensionEnd;
        }

        /// <summary>
        /// Loads the feature called name from parentXElem, where it can appear as a child element
        /// with full content or as an attribute that holds only a reference.
        /// </summary>
        public static IExtensionEnd? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
        {
            // A missing parent element yields null, not an exception.
            if (parentXElem == null)
            {
                return null;
            }
            // Uses the generic loader first; the as cast turns any result that is not an
            // IExtensionEnd into null, which sends control to the fallback path.
            IExtensionEnd? s = XmiElement.Load(file, owner, parentXElem, name) as IExtensionEnd;
            if (s == null)
            {
                // Neither a child element nor an attribute with this name exists, so there is
                // nothing to build and null is returned.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }
                else
                {
                    // The owner is passed with a null-forgiving operator, so a null owner reaches
                    // the constructor unchanged.
                    s = new ExtensionEnd(file, owner!);
                    // The attribute is used only when no child element of that name exists; when
                    // both are present the element wins and is loaded in full by the else branch.
                    if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    {
                        // An attribute holds just a reference value, so the new end records that
                        // reference and its other features keep their defaults.
                        s.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                    }
                    else
                    {
                        ((ExtensionEnd)s).LoadContent(parentXElem.Element(name)!);
                    }
                }
            }
            // Returns either the object from XmiElement.Load or the end built here.
            return s;
        }


        /// <summary>
        /// Hides the inherited static Load with new, so callers that go through ExtensionEnd get an
        /// IExtensionEnd, while calls through XmiElement still reach the base version.
        /// </summary>
        new public static IExtensionEnd? Load(XmiFile file, XmiElement? owner, XElement? xelem)
        {
            if (xelem == null)
            {
                return null;
            }
    
            // As in the named overload, a result of any other type is dropped by the as cast and
            // replaced by a freshly loaded ExtensionEnd.
            IExtensionEnd? s = XmiElement.Load(file, owner, xelem) as IExtensionEnd;
            if (s == null)
            {
                // Unlike the named overload, this path never builds a reference from an attribute;
                // it always reads the given element's content.
                s = new ExtensionEnd(file, owner!);
                ((ExtensionEnd)s).LoadContent(xelem);
            }
            return s;
        }

        /// <summary>
        /// Fills every feature from xelem. Each scalar goes through GetAttributeOrElementValue, so
        /// it can be an attribute or a child element, and each reference or list is loaded with
        /// this end as its parent.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // Guards against a null element before base.LoadContent is called with it.
            if (xelem == null)
            {
                return;
            }
            
            // The base part is loaded first; Name is assigned further down, so the value read here
            // for name is the one kept.
            base.LoadContent(xelem);
            // 0 is passed as the second argument, matching the field's default; a lower of "2"
            // becomes 2 and is saved again as a lower element with "2".
            Lower = Parsers.ParseIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "lower"), 0);
            // Written as this.Type so that the assignment goes to the property, while
            // Stereotype.Load names the type.
            this.Type = Stereotype.Load(File, this, xelem, "type");
            Aggregation = AggregationKind.Load(File, this, xelem, "aggregation");
            // Uml.Association is written out in full because inside this class the plain name
            // Association would resolve to the property of type IAssociation, which has no static
            // Load; Class, Interface, Namespace, Deployment, TemplateParameter and Classifier are
            // qualified for the same reason.
            this.Association = Uml.Association.Load(File, this, xelem, "association");
            AssociationEnd = Property.Load(File, this, xelem, "associationEnd");
            this.Class = Uml.Class.Load(File, this, xelem, "class");
            Datatype = DataType.Load(File, this, xelem, "datatype");
            DefaultValue = ValueSpecification.Load(File, this, xelem, "defaultValue");
            this.Interface = Uml.Interface.Load(File, this, xelem, "interface");
            IsComposite = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isComposite"));
            IsDerived = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isDerived"));
            IsDerivedUnion = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isDerivedUnion"));
            IsID = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isID"));
            Opposite = Property.Load(File, this, xelem, "opposite");
            OwningAssociation = Uml.Association.Load(File, this, xelem, "owningAssociation");
            // Each list is loaded through a lambda that calls the element type's Load and uses the
            // null-forgiving operator on its result; the list returned replaces the field's
            // initial empty list.
            Qualifier = XmiElement.LoadList<IProperty>(File, this, xelem, "qualifier", (file, parent, elem) => Property.Load(file, parent, elem)!);
            RedefinedProperty = XmiElement.LoadList<IProperty>(File, this, xelem, "redefinedProperty", (file, parent, elem) => Property.Load(file, parent, elem)!);
            SubsettedProperty = XmiElement.LoadList<IProperty>(File, this, xelem, "subsettedProperty", (file, parent, elem) => Property.Load(file, parent, elem)!);
            End = XmiElement.LoadList<IConnectorEnd>(File, this, xelem, "end", (file, parent, elem) => ConnectorEnd.Load(file, parent, elem)!);
            this.TemplateParameter = ConnectableElementTemplateParameter.Load(File, this, xelem, "templateParameter");
            DeployedElement = XmiElement.LoadList<IPackageableElement>(File, this, xelem, "deployedElement", (file, parent, elem) => PackageableElement.Load(file, parent, elem)!);
            this.Deployment = XmiElement.LoadList<IDeployment>(File, this, xelem, "deployment", (file, parent, elem) => Uml.Deployment.Load(file, parent, elem)!);
            IsReadOnly = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isReadOnly"));
            OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem)!);
            // Reads name with the same attribute-or-element lookup as the other scalar features
            // and stores it in the inherited Name.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            this.Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem)!);
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem)!);
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
            IsOrdered = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isOrdered"));
            // The second argument true sets the value used for isUnique, in line with the field
            // initializer.
            IsUnique = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isUnique"), true);
            LowerValue = ValueSpecification.Load(File, this, xelem, "lowerValue");
            // Unlike lower, the upper bound is nullable with null as its default, so the end can
            // tell an upper value that was never given from one that was; a present "5" becomes 5,
            // and a missing one leaves Upper null, so SaveContent writes no upper element.
            Upper = Parsers.ParseNullableIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "upper"), default(int?));
            UpperValue = ValueSpecification.Load(File, this, xelem, "upperValue");
            FeaturingClassifier = Uml.Classifier.Load(File, this, xelem, "featuringClassifier");
            IsStatic = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isStatic"));
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem)!);
            RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Uml.Classifier.Load(file, parent, elem)!);
        }

        /// <summary>
        /// Writes the end's features into the element the writer has open. Booleans go out as
        /// attributes and everything else as child elements, which LoadContent can read back
        /// because it accepts either form for scalar values.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // All nine boolean attributes are written before any child element, because
            // XmlTextWriter throws InvalidOperationException when an attribute is written after
            // element content has started.
            xw.WriteAttributeString("isComposite", XmlUtils.BooleanToString(_isComposite));
            xw.WriteAttributeString("isDerived", XmlUtils.BooleanToString(_isDerived));
            xw.WriteAttributeString("isDerivedUnion", XmlUtils.BooleanToString(_isDerivedUnion));
            xw.WriteAttributeString("isID", XmlUtils.BooleanToString(_isID));
            xw.WriteAttributeString("isReadOnly", XmlUtils.BooleanToString(_isReadOnly));
            xw.WriteAttributeString("isOrdered", XmlUtils.BooleanToString(_isOrdered));
            xw.WriteAttributeString("isUnique", XmlUtils.BooleanToString(_isUnique));
            xw.WriteAttributeString("isStatic", XmlUtils.BooleanToString(_isStatic));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // The base content is written after the attributes and before this class's child
            // elements.
            base.SaveContent(xw);
            // Lower is written on every save, even when it is 0, while Upper and QualifiedName are
            // skipped when they are unset.
            xw.WriteElementString("lower", Lower.ToString(CultureInfo.InvariantCulture));
            ((IXmiElement?)this.Type)?.Save(xw, "type");
            // AggregationKind is saved with its own Save method, and the null-conditional operator
            // skips it when it is null; Visibility is handled the same way further down.
            Aggregation?.Save(xw, "aggregation");
            ((IXmiElement?)this.Association)?.Save(xw, "association");
            ((IXmiElement?)AssociationEnd)?.Save(xw, "associationEnd");
            ((IXmiElement?)this.Class)?.Save(xw, "class");
            ((IXmiElement?)Datatype)?.Save(xw, "datatype");
            ((IXmiElement?)DefaultValue)?.Save(xw, "defaultValue");
            ((IXmiElement?)this.Interface)?.Save(xw, "interface");
            ((IXmiElement?)Opposite)?.Save(xw, "opposite");
            ((IXmiElement?)OwningAssociation)?.Save(xw, "owningAssociation");
            // SaveArray writes each list under the given name, in the same order as the fields are
            // declared and loaded.
            SaveArray(xw, "qualifier", Qualifier);
            SaveArray(xw, "redefinedProperty", RedefinedProperty);
            SaveArray(xw, "subsettedProperty", SubsettedProperty);
            SaveArray(xw, "end", End);
            ((IXmiElement?)this.TemplateParameter)?.Save(xw, "templateParameter");
            SaveArray(xw, "deployedElement", DeployedElement);
            SaveArray(xw, "deployment", this.Deployment);
            ((IXmiElement?)OwningTemplateParameter)?.Save(xw, "owningTemplateParameter");
            SaveArray(xw, "clientDependency", ClientDependency);
            ((IXmiElement?)NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement?)this.Namespace)?.Save(xw, "namespace");
            // A null qualified name writes no element at all, whereas a set value, including an
            // empty one, writes a qualifiedName element.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement?)Owner)?.Save(xw, "owner");
            ((IXmiElement?)LowerValue)?.Save(xw, "lowerValue");
            // Writes upper only when it has a value, so a missing upper bound stays missing when
            // the file is read back.
            if (Upper.HasValue)
            {
                xw.WriteElementString("upper", Upper.Value.ToString(CultureInfo.InvariantCulture));
            }
            ((IXmiElement?)UpperValue)?.Save(xw, "upperValue");
            ((IXmiElement?)FeaturingClassifier)?.Save(xw, "featuringClassifier");
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
        }
    }
}
