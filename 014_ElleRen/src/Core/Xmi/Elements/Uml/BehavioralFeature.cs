using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Utils;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// This class is generated from the MDG technology for UML 1.4.   
    /// the corresponding class is BehavioralFeature.
    /// </summary>
    /// <stereotype>metaclass</stereotype>     
    public class BehavioralFeature : XmiElement, IBehavioralFeature
    {
        /// <summary>
        /// The parent is only passed on to the base constructor. All properties keep their defaults
        /// until LoadContent runs.
        /// </summary>
        public BehavioralFeature(XmiFile file, XmiElement parent)
            : base(file, parent) { }

        #region Generated Properties and Fields
        /// <summary>
        /// Gets or sets value Concurrency
        /// Getter and setter for attribute representing association end end with Name Concurrency type CallConcurrencyKind     
        /// <oti idref="_12_0EAPbeta2_be90371_1412148015932_361128_4577" />
        /// </summary>
        public CallConcurrencyKind Concurrency
        {
            get { return _concurrency; }
            set
            {
                _concurrency = value;
            }
        }

        CallConcurrencyKind _concurrency;

        /// <summary>
        /// Gets or sets value IsAbstract
        /// Attribute isAbstract of type Boolean. Specifies whether the feature will have an implementation in this Classifier. When set to true, there will be no implementation; when set to false there will be an implementation. isAbstract is set to false for an implementation of an operation.     
        /// <oti idref="_12_0EAPbeta1_be90371_1401459350396_228530_3981" />
        /// </summary>
        public Boolean IsAbstract
        {
            get { return _isAbstract; }
            set
            {
                _isAbstract = value;
            }
        }

        Boolean _isAbstract;

        /// <summary>
        /// Gets or sets value Method
        /// Getter and setter for attribute representing association end end with Name Method type Behavior     
        /// <oti idref="_12_0EAPbeta2_be90371_1411930139658_686576_3094" />
        /// </summary>
        public List<IBehavior> Method
        {
            get { return _method; }
            set
            {
                _method = value;
            }
        }

        /// <summary>
        /// Every list field starts as an empty list, not null, so a new instance can be filled
        /// without creating lists first. The setters still accept null.
        /// </summary>
        List<IBehavior> _method = new List<IBehavior>();

        /// <summary>
        /// Gets or sets value OwnedParameter
        /// Getter and setter for attribute representing association end end with Name OwnedParameter type Parameter     
        /// <oti idref="_12_0EAPbeta2_be90371_1411931226923_495147_3294" />
        /// </summary>
        public List<IParameter> OwnedParameter
        {
            get { return _ownedParameter; }
            set
            {
                _ownedParameter = value;
            }
        }

        List<IParameter> _ownedParameter = new List<IParameter>();

        /// <summary>
        /// Gets or sets value OwnedParameterSet
        /// Getter and setter for attribute representing association end end with Name OwnedParameterSet type ParameterSet     
        /// <oti idref="_12_0EAPbeta2_be90371_1411930498131_508311_3351" />
        /// </summary>
        public List<IParameterSet> OwnedParameterSet
        {
            get { return _ownedParameterSet; }
            set
            {
                _ownedParameterSet = value;
            }
        }

        List<IParameterSet> _ownedParameterSet = new List<IParameterSet>();

        /// <summary>
        /// Gets or sets value RaisedException
        /// Getter and setter for attribute representing association end end with Name RaisedException type Type     
        /// <oti idref="_12_0EAPbeta2_be90371_1411928597741_327035_3245" />
        /// </summary>
        public List<IType> RaisedException
        {
            get { return _raisedException; }
            set
            {
                _raisedException = value;
            }
        }

        List<IType> _raisedException = new List<IType>();

        /// <summary>
        /// Gets or sets value FeaturingClassifier
        /// Getter and setter for attribute representing association end end with Name FeaturingClassifier type Classifier     
        /// <oti idref="_12_0EAPbeta1_be90371_1402343956482_434898_5724" />
        /// </summary>
        public IClassifier FeaturingClassifier
        {
            get { return _featuringClassifier; }
            set
            {
                _featuringClassifier = value;
            }
        }

        IClassifier _featuringClassifier;

        /// <summary>
        /// Gets or sets value IsStatic
        /// Attribute isStatic of type Boolean. Specifies whether the feature is animated at the classifier level (isStatic=true) or at the level of instance creation (isStatic=false, the default).     
        /// <oti idref="_12_0EAPbeta1_be90371_1402343860355_955014_3566" />
        /// </summary>
        public Boolean IsStatic
        {
            get { return _isStatic; }
            set
            {
                _isStatic = value;
            }
        }

        Boolean _isStatic;

        /// <summary>
        /// Gets or sets value ElementImport
        /// Getter and setter for attribute representing association end end with Name ElementImport type ElementImport     
        /// <oti idref="_12_0EAPbeta1_be90371_1405004046201_383352_1198" />
        /// </summary>
        public List<IElementImport> ElementImport
        {
            get { return _elementImport; }
            set
            {
                _elementImport = value;
            }
        }

        List<IElementImport> _elementImport = new List<IElementImport>();

        /// <summary>
        /// Gets or sets value ImportedMember
        /// Getter and setter for attribute representing association end end with Name ImportedMember type PackageableElement     
        /// <oti idref="_12_0EAPbeta1_be90371_1405004122979_514807_1248" />
        /// </summary>
        public List<IPackageableElement> ImportedMember
        {
            get { return _importedMember; }
            set
            {
                _importedMember = value;
            }
        }

        List<IPackageableElement> _importedMember = new List<IPackageableElement>();

        /// <summary>
        /// Gets or sets value Member
        /// Getter and setter for attribute representing association end end with Name Member type NamedElement     
        /// <oti idref="_12_0EAPbeta1_be90371_1405004262684_550072_1393" />
        /// </summary>
        public List<INamedElement> Member
        {
            get { return _member; }
            set
            {
                _member = value;
            }
        }

        List<INamedElement> _member = new List<INamedElement>();

        /// <summary>
        /// Gets or sets value OwnedMember
        /// Getter and setter for attribute representing association end end with Name OwnedMember type NamedElement     
        /// <oti idref="_12_0EAPbeta1_be90371_1405004647886_703266_1058" />
        /// </summary>
        public List<INamedElement> OwnedMember
        {
            get { return _ownedMember; }
            set
            {
                _ownedMember = value;
            }
        }

        List<INamedElement> _ownedMember = new List<INamedElement>();

        /// <summary>
        /// Gets or sets value OwnedRule
        /// Getter and setter for attribute representing association end end with Name OwnedRule type Constraint     
        /// <oti idref="_12_0EAPbeta1_be90371_1405004108762_672541_1183" />
        /// </summary>
        public List<IConstraint> OwnedRule
        {
            get { return _ownedRule; }
            set
            {
                _ownedRule = value;
            }
        }

        List<IConstraint> _ownedRule = new List<IConstraint>();

        /// <summary>
        /// Gets or sets value PackageImport
        /// Getter and setter for attribute representing association end end with Name PackageImport type PackageImport     
        /// <oti idref="_12_0EAPbeta1_be90371_1405004026482_310625_1158" />
        /// </summary>
        public List<IPackageImport> PackageImport
        {
            get { return _packageImport; }
            set
            {
                _packageImport = value;
            }
        }

        List<IPackageImport> _packageImport = new List<IPackageImport>();

        /// <summary>
        /// Gets or sets value IsLeaf
        /// Attribute isLeaf of type Boolean. Specifies whether the element may be further specialized (if true) or not (if false).     
        /// <oti idref="_12_0EAPbeta2_be90371_1411906683893_55784_2510" />
        /// </summary>
        public Boolean IsLeaf
        {
            get { return _isLeaf; }
            set
            {
                _isLeaf = value;
            }
        }

        Boolean _isLeaf;

        /// <summary>
        /// Gets or sets value RedefinedElement
        /// Getter and setter for attribute representing association end end with Name RedefinedElement type RedefinableElement     
        /// <oti idref="_12_0EAPbeta2_be90371_1411907955192_441966_2604" />
        /// </summary>
        public List<IRedefinableElement> RedefinedElement
        {
            get { return _redefinedElement; }
            set
            {
                _redefinedElement = value;
            }
        }

        List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();

        /// <summary>
        /// Gets or sets value RedefinitionContext
        /// Getter and setter for attribute representing association end end with Name RedefinitionContext type Classifier     
        /// <oti idref="_12_0EAPbeta2_be90371_1411908337407_299740_2657" />
        /// </summary>
        public List<IClassifier> RedefinitionContext
        {
            get { return _redefinitionContext; }
            set
            {
                _redefinitionContext = value;
            }
        }

        List<IClassifier> _redefinitionContext = new List<IClassifier>();

        /// <summary>
        /// Gets or sets value ClientDependency
        /// Getter and setter for attribute representing association end end with Name ClientDependency type Dependency
        /// </summary>
        public List<IDependency> ClientDependency
        {
            get { return _clientDependency; }
            set
            {
                _clientDependency = value;
            }
        }

        List<IDependency> _clientDependency = new List<IDependency>();

        /// <summary>
        /// Gets or sets value NameExpression
        /// Getter and setter for attribute representing association end end with Name NameExpression type StringExpression     
        /// <oti idref="_12_0EAPbeta1_be90371_1401459049623_741298_3905" />
        /// </summary>
        public IStringExpression NameExpression
        {
            get { return _nameExpression; }
            set
            {
                _nameExpression = value;
            }
        }

        IStringExpression _nameExpression;

        /// <summary>
        /// Gets or sets value Namespace
        /// Getter and setter for attribute representing association end end with Name Namespace type Namespace     
        /// <oti idref="_12_0EAPbeta1_be90371_1401459358842_309829_3997" />
        /// </summary>
        public INamespace Namespace
        {
            get { return _namespace; }
            set
            {
                _namespace = value;
            }
        }

        INamespace _namespace;

        /// <summary>
        /// Gets or sets value QualifiedName
        /// Attribute qualifiedName of type String.    
        /// <oti idref="_12_0EAPbeta2_be90371_1412404227562_182405_5758" />
        /// </summary>
        public String QualifiedName
        {
            get { return _qualifiedName; }
            set
            {
                _qualifiedName = value;
            }
        }

        String _qualifiedName;

        /// <summary>
        /// Gets or sets value Visibility
        /// Getter and setter for attribute representing association end end with Name Visibility type VisibilityKind     
        /// <oti idref="_12_0EAPbeta2_be90371_1411992026872_994378_3133" />
        /// </summary>
        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
            }
        }

        VisibilityKind _visibility;

        /// <summary>
        /// Gets or sets value OwnedComment
        /// Getter and setter for attribute representing association end end with Name OwnedComment type Comment     
        /// <oti idref="EAUML_OWNEDCOMMENT_A_ownedcomment_comment_element" />
        /// </summary>
        public List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set
            {
                _ownedComment = value;
            }
        }

        List<IComment> _ownedComment = new List<IComment>();

        /// <summary>
        /// Gets or sets value OwnedElement
        /// Getter and setter for attribute representing association end end with Name OwnedElement type Element     
        /// <oti idref="EAUML_OWNEDELEMENT_A_ownedelement_element_element" />
        /// </summary>
        public List<IRedefinableElement> OwnedElement
        {
            get { return _ownedElement; }
            set
            {
                _ownedElement = value;
            }
        }

        List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

        /// <summary>
        /// Gets or sets value Owner
        /// Getter and setter for attribute representing association end end with Name Owner type Element     
        /// <oti idref="EAUML_OWNER_A_owner_element_element" />
        /// </summary>
        public IRedefinableElement Owner
        {
            get { return _owner; }
            set
            {
                _owner = value;
            }
        }

        IRedefinableElement _owner;

        /// <summary>
        /// The explicit interface members forward to the public properties. Both views therefore
        /// read and write the same backing field, and a set through either is seen by the other.
        /// </summary>
        IClassifier IFeature.FeaturingClassifier
        {
            get { return this.FeaturingClassifier; }
            set { this.FeaturingClassifier = value; }
        }

        Boolean IFeature.IsStatic
        {
            get { return this.IsStatic; }
            set { this.IsStatic = value; }
        }

        List<IElementImport> INamespace.ElementImport
        {
            get { return this.ElementImport; }
            set { ElementImport = value; }
        }

        List<IPackageableElement> INamespace.ImportedMember
        {
            get { return this.ImportedMember; }
            set { this.ImportedMember = value; }
        }

        List<INamedElement> INamespace.Member
        {
            get { return this.Member; }
            set { this.Member = value; }
        }

        List<INamedElement> INamespace.OwnedMember
        {
            get { return this.OwnedMember; }
            set { this.OwnedMember = value; }
        }

        List<IConstraint> INamespace.OwnedRule
        {
            get { return this.OwnedRule; }
            set { this.OwnedRule = value; }
        }

        List<IPackageImport> INamespace.PackageImport
        {
            get { return this.PackageImport; }
            set { PackageImport = value; }
        }

        Boolean IRedefinableElement.IsLeaf
        {
            get { return this.IsLeaf; }
            set { IsLeaf = value; }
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
        /// Same forwarding as above, applied to the INamedElement members.
        /// </summary>
        List<IDependency> INamedElement.ClientDependency
        {
            get { return this.ClientDependency; }
            set { this.ClientDependency = value; }
        }
        /// <summary>
        /// Name has no backing field in this class. Both the getter and the setter go through the
        /// inherited Name member.
        /// </summary>
        String INamedElement.Name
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

        String INamedElement.QualifiedName
        {
            get { return this.QualifiedName; }
            set { this.QualifiedName = value; }
        }

        VisibilityKind INamedElement.Visibility
        {
            get { return this.Visibility; }
            set { this.Visibility = value; }
        }

        /// <summary>
        /// IElement members forward the same way. OwnedElement and Owner are typed as
        /// IRedefinableElement here as well.
        /// </summary>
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

        /// <summary>
        /// Load into an instance of BehavioralFeature from XML.
        /// If element already loaded, returns that instead of
        /// duplicate instance.
        /// </summary>
        /// <param name="file">XmiFile</param>
        /// <param name="owner">Owner of this element</param>
        /// <param name="parentXElem">Parent XML element node</param>
        /// <param name="name">Child XML element node name</param>
        /// <returns>BehavioralFeature</returns>
        public static IBehavioralFeature Load(XmiFile file, XmiElement owner, XElement parentXElem, String name)
        {
            // A missing parent node yields null rather than an exception.
            if (parentXElem == null) return null;

            // An element already loaded for this node is reused, so the same model object is never
            // built twice. If the earlier object is not an IBehavioralFeature, the cast gives null
            // and a fresh BehavioralFeature is built from the XML instead.
            IBehavioralFeature obj = XmiElement.Load(file, owner, parentXElem, name) as IBehavioralFeature;
            if (obj == null)
            {
                // With neither a child element nor an attribute of this name, null is returned and
                // no instance is created.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                obj = new BehavioralFeature(file, owner);
                // A bare attribute with this name is read as a reference to an element defined
                // elsewhere, so only the reference is recorded and no content is parsed. When a
                // child element of that name exists, it wins over an attribute of the same name
                // and its content is loaded in full.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    obj.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((BehavioralFeature) obj).LoadContent(parentXElem.Element(name));
            }

            return obj;
        }

        /// <summary>
        /// Load into an instance of BehavioralFeature from XML.
        /// If element already loaded, returns that instead of
        /// duplicate instance.
        /// </summary>
        /// <param name="file">XmiFile</param>
        /// <param name="owner">Assigned owner property</param>
        /// <param name="xelem">XML parent element</param>
        /// <returns>BehavioralFeature</returns>
        public static new IBehavioralFeature Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;

            // Same reuse rule as the overload above. Here the node itself is the element, so no
            // name lookup or reference case applies.
            IBehavioralFeature obj = XmiElement.Load(file, owner, xelem) as IBehavioralFeature;
            if (obj == null)
            {
                obj = new BehavioralFeature(file, owner);
                ((BehavioralFeature)obj).LoadContent(xelem);
            }
            return obj;
        }

        /// <summary>
        /// Each UML property is read from an attribute or a child element with the lowerCamel
        /// property name. SaveContent writes the same names.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // A null node leaves every property at its current value.
            if (xelem == null) return;

            // The base content is read first, so every value assigned below overwrites anything
            // the base set for the same member.
            base.LoadContent(xelem);

            // Concurrency comes from the "concurrency" entry and may be null. SaveContent then
            // skips it.
            Concurrency = CallConcurrencyKind.Load(File, this, xelem, "concurrency");

            // The flag may come from an attribute or a child element of the same name, and both
            // are accepted.
            IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
            // Each list property gets a new list from LoadList. Code that kept a reference to the
            // old list does not see the loaded items. Each lambda only adapts the element class's
            // Load to the factory signature LoadList expects.
            Method = XmiElement.LoadList<IBehavior>(File, this, xelem, "method", (file, parent, elem) => Behavior.Load(file, parent, elem));
            OwnedParameter = XmiElement.LoadList<IParameter>(File, this, xelem, "ownedParameter", (file, parent, elem) => Parameter.Load(file, parent, elem));
            OwnedParameterSet = XmiElement.LoadList<IParameterSet>(File, this, xelem, "ownedParameterSet", (file, parent, elem) => ParameterSet.Load(file, parent, elem));
            // Type binds to the UML Type class in this namespace and not to System.Type. C#
            // searches the enclosing namespace before the using directives.
            RaisedException = XmiElement.LoadList<IType>(File, this, xelem, "raisedException", (file, parent, elem) => Type.Load(file, parent, elem));

            // FeaturingClassifier holds a single classifier, not a list. It is loaded with the
            // role name "featuringClassifier" and may stay null when that entry is absent.
            FeaturingClassifier = Classifier.Load(File, this, xelem, "featuringClassifier");

            IsStatic = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isStatic"));
            // The type is fully qualified because inside this class the plain name ElementImport
            // binds to the property of that name, not to the element class.
            ElementImport = XmiElement.LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem));
            ImportedMember = XmiElement.LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => PackageableElement.Load(file, parent, elem));
            Member = XmiElement.LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedRule = XmiElement.LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => Constraint.Load(file, parent, elem));
            // Fully qualified for the same reason: PackageImport here would bind to the property.
            PackageImport = XmiElement.LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem));

            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));

            ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name is assigned here after base.LoadContent, so the value read from this node
            // replaces any name the base loaded.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");

            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");

            // Fully qualified because Namespace alone binds to this class's Namespace property.
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");

            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");

            OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            // Owner is read from the "owner" entry of this node. The object it loads is built with
            // this feature passed as its parent.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Save XML element.
        /// </summary>
        /// <param name="xw">XmlTextWriter</param>
        public override void SaveContent(XmlTextWriter xw)
        {
            // The three flags are written first, while the start tag is still open. XmlTextWriter
            // accepts attributes only before any element content, so moving these below
            // base.SaveContent or any child element write would make WriteAttributeString throw
            // InvalidOperationException.
            xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));

            xw.WriteAttributeString("isStatic", XmlUtils.BooleanToString(_isStatic));

            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

            // Base content follows the flags, and all child elements come after it. This keeps
            // every attribute ahead of any element content.
            base.SaveContent(xw);

            // A null reference writes nothing, so a missing concurrency value produces no empty
            // element.
            if (Concurrency != null) Concurrency.Save(xw, "concurrency");
            SaveArray(xw, "method", Method);
            SaveArray(xw, "ownedParameter", OwnedParameter);
            SaveArray(xw, "ownedParameterSet", OwnedParameterSet);
            SaveArray(xw, "raisedException", RaisedException);
            // The reference is saved through IXmiElement under the role name
            // "featuringClassifier". A null value is omitted rather than written empty.
            if (FeaturingClassifier != null) ((IXmiElement)FeaturingClassifier).Save(xw, "featuringClassifier");
            SaveArray(xw, "elementImport", ElementImport);
            SaveArray(xw, "importedMember", ImportedMember);
            SaveArray(xw, "member", Member);
            SaveArray(xw, "ownedMember", OwnedMember);
            SaveArray(xw, "ownedRule", OwnedRule);
            SaveArray(xw, "packageImport", PackageImport);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            SaveArray(xw, "clientDependency", ClientDependency);
            if (NameExpression != null) ((IXmiElement)NameExpression).Save(xw, "nameExpression");
            if (Namespace != null) ((IXmiElement)Namespace).Save(xw, "namespace");
            // QualifiedName is always written as a child element. Loading accepts either an
            // attribute or an element, so both forms read back.
            if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
            // A null Visibility is skipped, so no visibility element appears for it.
            if (Visibility != null) Visibility.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            // Owner is written last, after the comments and owned elements.
            if (Owner != null) ((IXmiElement)Owner).Save(xw, "owner");
        }

        #endregion
    }
}
