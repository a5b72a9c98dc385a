/*
 * Represents a UML property read from and written back to an XMI document, keeping each UML
 * attribute of the property in its own backing field. The static Load overloads are the way in:
 * each first asks XmiElement.Load for an object already built from the same XML, and only then
 * constructs a new Property and fills it through LoadContent. LoadContent parses each attribute or
 * child element in turn and recursively loads referenced elements with this instance as their
 * owner. Explicit interface members forward to the public properties, so IProperty and every
 * inherited UML interface see the same fields. SaveContent writes the state back, with flags as
 * XML attributes first and everything else as child elements after.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Besides IProperty, the class answers to the connectable-element, deployment-target, typed,
    /// parameterable, named, multiplicity, feature and redefinable interfaces through explicit
    /// members. Each of these reads or writes the matching public property, so a value set through
    /// any interface is the value SaveContent writes.
    /// </summary>
    public class Property : XmiElement, IProperty
    {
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
        /// Collection fields start as empty lists rather than null, so a Property made by the
        /// constructor can be enumerated and saved before anything is added. LoadContent later
        /// replaces each list with the one returned by XmiElement.LoadList.
        /// </summary>
        private System.Collections.Generic.List<IProperty> _qualifier = new System.Collections.Generic.List<IProperty>();
        private System.Collections.Generic.List<IProperty> _redefinedProperty = new System.Collections.Generic.List<IProperty>();
        private System.Collections.Generic.List<IProperty> _subsettedProperty = new System.Collections.Generic.List<IProperty>();
        private System.Collections.Generic.List<IConnectorEnd> _end = new System.Collections.Generic.List<IConnectorEnd>();
        private IConnectableElementTemplateParameter _templateParameter;
        private System.Collections.Generic.List<IPackageableElement> _deployedElement = new System.Collections.Generic.List<IPackageableElement>();
        private System.Collections.Generic.List<IDeployment> _deployment = new System.Collections.Generic.List<IDeployment>();
        private bool _isReadOnly;
        private IType _type;
        private ITemplateParameter _owningTemplateParameter;
        private System.Collections.Generic.List<IDependency> _clientDependency = new System.Collections.Generic.List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        private VisibilityKind _visibility;
        private System.Collections.Generic.List<IComment> _ownedComment = new System.Collections.Generic.List<IComment>();
        private System.Collections.Generic.List<IRedefinableElement> _ownedElement = new System.Collections.Generic.List<IRedefinableElement>();
        private IRedefinableElement _owner;
        private bool _isOrdered;
        /// <summary>
        /// Starts true while every other flag starts false. LoadContent is also the only flag
        /// reader that passes true as the second argument to XmlUtils.GetBoolean, here for
        /// isUnique.
        /// </summary>
        private bool _isUnique = true;
        /// <summary>
        /// Lower bound of the multiplicity. LoadContent passes 0 as the second argument to
        /// ParseIntInvariant, and SaveContent writes this value every time, even when it is 0.
        /// </summary>
        private int _lower;
        private IValueSpecification _lowerValue;
        /// <summary>
        /// Nullable upper bound, null when no value has been set or read. SaveContent omits the
        /// upper element entirely for null, while a value such as 5 is written as an upper element
        /// holding "5" in the invariant culture.
        /// </summary>
        private int? _upper;
        private IValueSpecification _upperValue;
        private IClassifier _featuringClassifier;
        private bool _isStatic;
        private bool _isLeaf;
        private System.Collections.Generic.List<IRedefinableElement> _redefinedElement = new System.Collections.Generic.List<IRedefinableElement>();
        private System.Collections.Generic.List<IClassifier> _redefinitionContext = new System.Collections.Generic.List<IClassifier>();

        /// <summary>
        /// Internal, so code outside the assembly obtains instances through the static Load
        /// overloads. The constructor only hands the file and parent to the base class and tags the
        /// element kind as UmlProperty.
        /// </summary>
        internal Property(XmiFile file, XmiElement parent) : base(file, parent)
        {
            XmiType = Elements.XmiType.UmlProperty;
        }

        public AggregationKind Aggregation
        {
            get { return _aggregation; }
            set { _aggregation = value; }
        }

        public IAssociation Association
        {
            get { return _association; }
            set { _association = value; }
        }

        public IProperty AssociationEnd
        {
            get { return _associationEnd; }
            set { _associationEnd = value; }
        }

        public IClass Class
        {
            get { return _class; }
            set { _class = value; }
        }

        public IDataType Datatype
        {
            get { return _datatype; }
            set { _datatype = value; }
        }

        public IValueSpecification DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        public IInterface Interface
        {
            get { return _interface; }
            set { _interface = value; }
        }

        public bool IsComposite
        {
            get { return _isComposite; }
            set { _isComposite = value; }
        }

        public bool IsDerived
        {
            get { return _isDerived; }
            set { _isDerived = value; }
        }

        public bool IsDerivedUnion
        {
            get { return _isDerivedUnion; }
            set { _isDerivedUnion = value; }
        }

        public bool IsID
        {
            get { return _isID; }
            set { _isID = value; }
        }

        public IProperty Opposite
        {
            get { return _opposite; }
            set { _opposite = value; }
        }

        public IAssociation OwningAssociation
        {
            get { return _owningAssociation; }
            set { _owningAssociation = value; }
        }

        /// <summary>
        /// Like every list property here, the setter swaps the whole list reference. A caller still
        /// holding the old list no longer sees what this property will save, and LoadContent
        /// performs such a swap for each list.
        /// </summary>
        public System.Collections.Generic.List<IProperty> Qualifier
        {
            get { return _qualifier; }
            set { _qualifier = value; }
        }

        public System.Collections.Generic.List<IProperty> RedefinedProperty
        {
            get { return _redefinedProperty; }
            set { _redefinedProperty = value; }
        }

        public System.Collections.Generic.List<IProperty> SubsettedProperty
        {
            get { return _subsettedProperty; }
            set { _subsettedProperty = value; }
        }

        /// <summary>
        /// Forwards to the public End property, so reading or writing through IConnectableElement
        /// touches the same _end field.
        /// </summary>
        System.Collections.Generic.List<IConnectorEnd> IConnectableElement.End
        {
            get { return this.End; }
            set { this.End = value; }
        }

        public System.Collections.Generic.List<IConnectorEnd> End
        {
            get { return _end; }
            set { _end = value; }
        }

        IConnectableElementTemplateParameter IConnectableElement.TemplateParameter
        {
            get { return this.TemplateParameter; }
            set { this.TemplateParameter = value; }
        }

        public IConnectableElementTemplateParameter TemplateParameter
        {
            get { return _templateParameter; }
            set { _templateParameter = value; }
        }

        System.Collections.Generic.List<IPackageableElement> IDeploymentTarget.DeployedElement
        {
            get { return this.DeployedElement; }
            set { this.DeployedElement = value; }
        }

        public System.Collections.Generic.List<IPackageableElement> DeployedElement
        {
            get { return _deployedElement; }
            set { _deployedElement = value; }
        }

        System.Collections.Generic.List<IDeployment> IDeploymentTarget.Deployment
        {
            get { return this.Deployment; }
            set { this.Deployment = value; }
        }

        public System.Collections.Generic.List<IDeployment> Deployment
        {
            get { return _deployment; }
            set { _deployment = value; }
        }

        bool IStructuralFeature.IsReadOnly
        {
            get { return this.IsReadOnly; }
            set { this.IsReadOnly = value; }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set { _isReadOnly = value; }
        }

        IType ITypedElement.Type
        {
            get { return this.Type; }
            set { this.Type = value; }
        }

        public IType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        ITemplateParameter IParameterableElement.OwningTemplateParameter
        {
            get { return this.OwningTemplateParameter; }
            set { this.OwningTemplateParameter = value; }
        }

        public ITemplateParameter OwningTemplateParameter
        {
            get { return _owningTemplateParameter; }
            set { _owningTemplateParameter = value; }
        }

        /// <summary>
        /// The getter returns the connectable template parameter stored in _templateParameter. The
        /// setter casts to IConnectableElementTemplateParameter, so assigning any other kind of
        /// ITemplateParameter through IParameterableElement throws InvalidCastException, while null
        /// passes the cast and clears the field.
        /// </summary>
        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get { return this.TemplateParameter; }
            set { this.TemplateParameter = (IConnectableElementTemplateParameter)value; }
        }

        System.Collections.Generic.List<IDependency> INamedElement.ClientDependency
        {
            get { return this.ClientDependency; }
            set { this.ClientDependency = value; }
        }

        public System.Collections.Generic.List<IDependency> ClientDependency
        {
            get { return _clientDependency; }
            set { _clientDependency = value; }
        }

        /// <summary>
        /// Name has no backing field in this class; this forwards to the inherited Name member,
        /// which LoadContent assigns from the name attribute or element.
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

        public IStringExpression NameExpression
        {
            get { return _nameExpression; }
            set { _nameExpression = value; }
        }

        INamespace INamedElement.Namespace
        {
            get { return this.Namespace; }
            set { this.Namespace = value; }
        }

        public INamespace Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        string INamedElement.QualifiedName
        {
            get { return this.QualifiedName; }
            set { this.QualifiedName = value; }
        }

        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }

        VisibilityKind INamedElement.Visibility
        {
            get { return this.Visibility; }
            set { this.Visibility = value; }
        }

        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        System.Collections.Generic.List<IComment> IElement.OwnedComment
        {
            get { return this.OwnedComment; }
            set { this.OwnedComment = value; }
        }

        public System.Collections.Generic.List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }

        System.Collections.Generic.List<IRedefinableElement> IElement.OwnedElement
        {
            get { return this.OwnedElement; }
            set { this.OwnedElement = value; }
        }

        public System.Collections.Generic.List<IRedefinableElement> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }

        IRedefinableElement IElement.Owner
        {
            get { return this.Owner; }
            set { this.Owner = value; }
        }

        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        bool IMultiplicityElement.IsOrdered
        {
            get { return this.IsOrdered; }
            set { this.IsOrdered = value; }
        }

        public bool IsOrdered
        {
            get { return _isOrdered; }
            set { _isOrdered = value; }
        }

        bool IMultiplicityElement.IsUnique
        {
            get { return this.IsUnique; }
            set { this.IsUnique = value; }
        }

        public bool IsUnique
        {
            get { return _isUnique; }
            set { _isUnique = value; }
        }

        int IMultiplicityElement.Lower
        {
            get { return this.Lower; }
            set { this.Lower = value; }
        }

        public int Lower
        {
            get { return _lower; }
            set { _lower = value; }
        }

        IValueSpecification IMultiplicityElement.LowerValue
        {
            get { return this.LowerValue; }
            set { this.LowerValue = value; }
        }

        public IValueSpecification LowerValue
        {
            get { return _lowerValue; }
            set { _lowerValue = value; }
        }

        int? IMultiplicityElement.Upper
        {
            get { return this.Upper; }
            set { this.Upper = value; }
        }

        public int? Upper
        {
            get { return _upper; }
            set { _upper = value; }
        }

        IValueSpecification IMultiplicityElement.UpperValue
        {
            get { return this.UpperValue; }
            set { this.UpperValue = value; }
        }

        public IValueSpecification UpperValue
        {
            get { return _upperValue; }
            set { _upperValue = value; }
        }

        IClassifier IFeature.FeaturingClassifier
        {
            get { return this.FeaturingClassifier; }
            set { this.FeaturingClassifier = value; }
        }

        public IClassifier FeaturingClassifier
        {
            get { return _featuringClassifier; }
            set { _featuringClassifier = value; }
        }

        bool IFeature.IsStatic
        {
            get { return this.IsStatic; }
            set { this.IsStatic = value; }
        }

        public bool IsStatic
        {
            get { return _isStatic; }
            set { _isStatic = value; }
        }

        bool IRedefinableElement.IsLeaf
        {
            get { return this.IsLeaf; }
            set { this.IsLeaf = value; }
        }

        public bool IsLeaf
        {
            get { return _isLeaf; }
            set { _isLeaf = value; }
        }

        System.Collections.Generic.List<IRedefinableElement> IRedefinableElement.RedefinedElement
        {
            get { return this.RedefinedElement; }
            set { this.RedefinedElement = value; }
        }

        public System.Collections.Generic.List<IRedefinableElement> RedefinedElement
        {
            get { return _redefinedElement; }
            set { _redefinedElement = value; }
        }

        System.Collections.Generic.List<IClassifier> IRedefinableElement.RedefinitionContext
        {
            get { return this.RedefinitionContext; }
            set { this.RedefinitionContext = value; }
        }

        public System.Collections.Generic.List<IClassifier> RedefinitionContext
        {
            get { return _redefinitionContext; }
            set { _redefinitionContext = value; }
        }

        /// <summary>
        /// Finds or builds the property stored under a given name inside parentXElem. That name may
        /// appear as a child element carrying full content, or as an attribute holding only a
        /// reference. Returns null when parentXElem is null or has neither form. For example, with
        /// name "opposite", an attribute opposite="P2" yields a new Property whose reference is set
        /// from "P2", while an opposite child element is parsed in full by LoadContent.
        /// </summary>
        public static new IProperty Load(XmiFile file, XmiElement owner, XElement parentXElem, String name)
        {
            if (parentXElem == null)
                return null;

            // The base lookup may find an object already loaded for this XML. The as cast leaves
            // newElement null both when nothing was found and when the object found is not an
            // IProperty, and in either case a new Property is built below.
            IProperty newElement = XmiElement.Load(file, owner, parentXElem, name) as IProperty;
            if (newElement == null)
            {
                //Just because the parentXElem isn't null doesn't mean it has the element we want
                //(but it might).
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                //There wasn't such an object already loaded.
                newElement = new Property(file, owner);

                // Only the attribute form is present, so the new Property holds just a reference
                // string. When a child element exists, even alongside an attribute of the same
                // name, the else branch wins and the element's full content is loaded.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    //This is only a (probable) reference so use the attribute as
                    //the string value of the reference.
                    newElement.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    //The XElement has all the attributes and elements we could want.
                    ((Property)newElement).LoadContent(parentXElem.Element(name));
                }
            }
            return newElement;
        }

        /// <summary>
        /// Used when the caller already holds the property's own element, as the list loaders in
        /// LoadContent do. Unlike the named overload it has no reference-attribute case, so any
        /// xelem not matched by the base lookup is parsed as full content.
        /// </summary>
        public static new IProperty Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            // Same lookup and as cast as the named overload. A non-null result is returned as it
            // stands, without calling LoadContent on it again.
            IProperty newElement = XmiElement.Load(file, owner, xelem) as IProperty;
            if (newElement == null)
            {
                //There wasn't such an object already loaded.
                newElement = new Property(file, owner);
                ((Property)newElement).LoadContent(xelem);
            }
            return newElement;
        }

        /// <summary>
        /// Fills the fields from xelem, one UML attribute at a time. Flags and strings go through
        /// XmlUtils.GetAttributeOrElementValue, so each may appear as an XML attribute or a child
        /// element. Single references use the named Load of the expected type with this as owner,
        /// and collections use XmiElement.LoadList with a lambda calling the element type's own
        /// Load per entry. Each assignment overwrites its field, including the initial empty lists.
        /// Self-typed members (associationEnd, opposite, qualifier, redefinedProperty,
        /// subsettedProperty) recurse into Property.Load.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves every field at its current value.
            if (xelem == null)
                return;

            // Runs the base class's loading first, so the shared XmiElement state is in place
            // before the property-specific members are read and before nested elements are loaded
            // with this instance as their owner.
            base.LoadContent(xelem);

            //AGGREGATION
            this.Aggregation = AggregationKind.Load(File, this, xelem, "aggregation");

            //ASSOCIATION
            this.Association = Uml.Association.Load(File, this, xelem, "association");

            //ASSOCIATIONEND
            this.AssociationEnd = Load(File, this, xelem, "associationEnd");

            //CLASS
            this.Class = Uml.Class.Load(File, this, xelem, "class");

            //DATATYPE
            this.Datatype = Uml.DataType.Load(File, this, xelem, "datatype");

            //DEFAULTVALUE
            this.DefaultValue = Uml.ValueSpecification.Load(File, this, xelem, "defaultValue");

            //INTERFACE
            this.Interface = Uml.Interface.Load(File, this, xelem, "interface");

            //ISCOMPOSITE
            this.IsComposite = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isComposite"));

            //ISDERIVED
            this.IsDerived = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isDerived"));

            //ISDERIVEDUNION
            this.IsDerivedUnion = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isDerivedUnion"));

            //ISID
            this.IsID = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isID"));

            //OPPOSITE
            this.Opposite = Load(File, this, xelem, "opposite");

            //OWNINGASSOCIATION
            this.OwningAssociation = Uml.Association.Load(File, this, xelem, "owningAssociation");

            //QUALIFIER
            this.Qualifier = XmiElement.LoadList(File, this, xelem, "qualifier",
                (file, parent, elem) => Load(file, parent, elem));

            //REDEFINEDPROPERTY
            this.RedefinedProperty = XmiElement.LoadList(File, this, xelem, "redefinedProperty",
                (file, parent, elem) => Load(file, parent, elem));

            //SUBSETTEDPROPERTY
            this.SubsettedProperty = XmiElement.LoadList(File, this, xelem, "subsettedProperty",
                (file, parent, elem) => Load(file, parent, elem));

            //END
            this.End = XmiElement.LoadList(File, this, xelem, "end",
                (file, parent, elem) => ConnectorEnd.Load(file, parent, elem));

            //TEMPLATEPARAMETER
            this.TemplateParameter = Uml.ConnectableElementTemplateParameter.Load(File, this, xelem, "templateParameter");

            //DEPLOYEDELEMENT
            this.DeployedElement = XmiElement.LoadList(File, this, xelem, "deployedElement",
                (file, parent, elem) => PackageableElement.Load(file, parent, elem));

            //DEPLOYMENT
            this.Deployment = XmiElement.LoadList(File, this, xelem, "deployment",
                (file, parent, elem) => Uml.Deployment.Load(file, parent, elem));

            //ISREADONLY
            this.IsReadOnly = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isReadOnly"));

            //TYPE
            this.Type = Uml.Type.Load(File, this, xelem, "type");

            //OWNINGTEMPLATEPARAMETER
            this.OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");

            //CLIENTDEPENDENCY
            this.ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency",
                (file, parent, elem) => Dependency.Load(file, parent, elem));

            //NAME
            this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");

            //NAMEEXPRESSION
            this.NameExpression = Uml.StringExpression.Load(File, this, xelem, "nameExpression");

            //NAMESPACE
            this.Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");

            //QUALIFIEDNAME
            this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");

            //VISIBILITY
            this.Visibility = VisibilityKind.Load(File, this, xelem, "visibility");

            //OWNEDCOMMENT
            this.OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment",
                (file, parent, elem) => Comment.Load(file, parent, elem));

            //OWNEDELEMENT
            this.OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement",
                (file, parent, elem) => RedefinableElement.Load(file, parent, elem));

            //OWNER
            this.Owner = Uml.RedefinableElement.Load(File, this, xelem, "owner");

            //ISORDERED
            this.IsOrdered = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isOrdered"));

            //ISUNIQUE
            this.IsUnique = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isUnique"), true);

            //LOWER
            this.Lower = Parsers.ParseIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "lower"), 0);

            //LOWERVALUE
            this.LowerValue = Uml.ValueSpecification.Load(File, this, xelem, "lowerValue");

            //UPPER
            this.Upper = Parsers.ParseNullableIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "upper"), null);

            //UPPERVALUE
            this.UpperValue = Uml.ValueSpecification.Load(File, this, xelem, "upperValue");

            //FEATURINGCLASSIFIER
            this.FeaturingClassifier = Uml.Classifier.Load(File, this, xelem, "featuringClassifier");

            //ISSTATIC
            this.IsStatic = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isStatic"));

            //ISLEAF
            this.IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));

            //REDEFINEDELEMENT
            this.RedefinedElement = XmiElement.LoadList(File, this, xelem, "redefinedElement",
                (file, parent, elem) => RedefinableElement.Load(file, parent, elem));

            //REDEFINITIONCONTEXT
            this.RedefinitionContext = XmiElement.LoadList(File, this, xelem, "redefinitionContext",
                (file, parent, elem) => Classifier.Load(file, parent, elem));
        }

        /// <summary>Save this XmiElement and its members to the XML file as XML via an XmlWriter.</summary>
        /// <param name="xw">The XMLWriter used to save the XML.</param>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Flags are written as attributes before base.SaveContent and before any child
            // element, because an XmlTextWriter only accepts attributes while the current start
            // tag is still open. All nine are written every time, true or false, so a reload meets
            // an explicit value for each.
            xw.WriteAttributeString("isComposite", XmlUtils.BooleanToString(this._isComposite));
            xw.WriteAttributeString("isDerived", XmlUtils.BooleanToString(this._isDerived));
            xw.WriteAttributeString("isDerivedUnion", XmlUtils.BooleanToString(this._isDerivedUnion));
            xw.WriteAttributeString("isID", XmlUtils.BooleanToString(this._isID));
            xw.WriteAttributeString("isReadOnly", XmlUtils.BooleanToString(this._isReadOnly));
            xw.WriteAttributeString("isOrdered", XmlUtils.BooleanToString(this._isOrdered));
            xw.WriteAttributeString("isUnique", XmlUtils.BooleanToString(this._isUnique));
            xw.WriteAttributeString("isStatic", XmlUtils.BooleanToString(this._isStatic));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(this._isLeaf));

            // base.SaveContent comes after the attributes and ahead of the property's own child
            // elements, so whatever the base writes lands between the two.
            base.SaveContent(xw);
            
            // Single-valued members are saved with the null-conditional call, so an unset member
            // produces no element at all, and LoadContent later finds nothing under that name.
            this.Aggregation?.Save(xw, "aggregation");

            this.Association?.Save(xw, "association");

            this.AssociationEnd?.Save(xw, "associationEnd");

            this.Class?.Save(xw, "class");

            this.Datatype?.Save(xw, "datatype");

            this.DefaultValue?.Save(xw, "defaultValue");

            this.Interface?.Save(xw, "interface");

            this.Opposite?.Save(xw, "opposite");

            this.OwningAssociation?.Save(xw, "owningAssociation");

            // Each list goes to SaveArray under the same name that LoadContent hands to LoadList,
            // so the two strings must change together.
            SaveArray(xw, "qualifier", this.Qualifier);

            SaveArray(xw, "redefinedProperty", this.RedefinedProperty);

            SaveArray(xw, "subsettedProperty", this.SubsettedProperty);

            SaveArray(xw, "end", this.End);

            // Saved as a templateParameter element and read back through
            // ConnectableElementTemplateParameter.Load, matching the connectable kind that the
            // IParameterableElement setter casts to.
            this.TemplateParameter?.Save(xw, "templateParameter");

            SaveArray(xw, "deployedElement", this.DeployedElement);

            SaveArray(xw, "deployment", this.Deployment);

            this.Type?.Save(xw, "type");

            this.OwningTemplateParameter?.Save(xw, "owningTemplateParameter");

            SaveArray(xw, "clientDependency", this.ClientDependency);

            this.NameExpression?.Save(xw, "nameExpression");

            this.Namespace?.Save(xw, "namespace");

            // QualifiedName is a plain string, written as an element only when non-null. On load,
            // GetAttributeOrElementValue accepts this element form as well as an attribute.
            if (this.QualifiedName != null)
                xw.WriteElementString("qualifiedName", this.QualifiedName);

            // Visibility, like Aggregation, is an object saved through its own Save call and
            // skipped when null.
            this.Visibility?.Save(xw, "visibility");

            SaveArray(xw, "ownedComment", this.OwnedComment);

            SaveArray(xw, "ownedElement", this.OwnedElement);

            this.Owner?.Save(xw, "owner");

            // Lower is always written, even when 0, and is formatted with the invariant culture so
            // the digits do not depend on the machine's locale. For example, a lower bound of 1
            // becomes a lower element holding "1", which ParseIntInvariant reads back as 1.
            xw.WriteElementString("lower", this.Lower.ToString(System.Globalization.CultureInfo.InvariantCulture));

            this.LowerValue?.Save(xw, "lowerValue");

            // Written only when Upper has a value. A null upper therefore leaves no element, and
            // LoadContent calls ParseNullableIntInvariant with null as its second argument.
            if (this.Upper.HasValue)
                xw.WriteElementString("upper", this.Upper.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));

            this.UpperValue?.Save(xw, "upperValue");

            this.FeaturingClassifier?.Save(xw, "featuringClassifier");

            SaveArray(xw, "redefinedElement", this.RedefinedElement);

            // Last list written. The element order here differs from the order LoadContent reads
            // in, and LoadContent looks up each value by name rather than by position.
            SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
        }
    }
}
