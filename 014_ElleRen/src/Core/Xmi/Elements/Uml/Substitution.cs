/*
 * Reads a UML substitution from an XMI document into an object and writes it back out.
 * Single-valued links, list-valued links, name data and visibility are held in private fields
 * behind public properties. Explicit interface properties forward to those same public properties,
 * so every interface view shares one store. The two static Load methods first ask XmiElement.Load
 * for an element, and construct a new one only when that yields no ISubstitution. A new one is
 * either a bare reference taken from an attribute value or a full object parsed by LoadContent
 * from a child element. LoadContent and SaveContent each run the base class step first and then
 * handle the members in the same order, so the written layout follows the read layout.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class Substitution : XmiElement, ISubstitution
{
   /// <summary>
   /// Like the list fields declared further down, the client list starts empty, so reading Client
   /// before any load gives an empty list rather than null; the public setter still accepts null
   /// and replaces the list outright.
   /// </summary>
   private List<INamedElement> _client = new List<INamedElement>();
   /// <summary>
   /// Contract and SubstitutingClassifier come from the "contract" and "substitutingClassifier"
   /// entries through Classifier.Load, and SaveContent leaves each out when it is null.
   /// </summary>
   public IClassifier Contract
   {
      get
      {
         return _contract;
      }
      set
      {
         _contract = value;
      }
   }
   public IClassifier SubstitutingClassifier
   {
      get
      {
         return _substitutingClassifier;
      }
      set
      {
         _substitutingClassifier = value;
      }
   }
   public IOpaqueExpression Mapping
   {
      get
      {
         return _mapping;
      }
      set
      {
         _mapping = value;
      }
   }
   public List<INamedElement> Client
   {
      get
      {
         return _client;
      }
      set
      {
         _client = value;
      }
   }
   /// <summary>
   /// Supplier is filled and saved the same way as Client, but through its own list; the two never
   /// share items unless a caller puts the same object in both.
   /// </summary>
   public List<INamedElement> Supplier
   {
      get
      {
         return _supplier;
      }
      set
      {
         _supplier = value;
      }
   }
   public List<IRedefinableElement> Source
   {
      get
      {
         return _source;
      }
      set
      {
         _source = value;
      }
   }
   public List<IRedefinableElement> Target
   {
      get
      {
         return _target;
      }
      set
      {
         _target = value;
      }
   }
   /// <summary>
   /// Visibility is read through VisibilityKind.Load, and SaveContent calls it with a
   /// null-conditional, so an unset visibility is simply omitted from the output.
   /// </summary>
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
   public List<IRedefinableElement> RelatedElement
   {
      get
      {
         return _relatedElement;
      }
      set
      {
         _relatedElement = value;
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
   /// <summary>
   /// From here on, the explicit interface properties hold no state of their own: each get and set
   /// goes through the matching public property. A value assigned through IAbstraction,
   /// IDependency, IElement or another interface is therefore the same one that SaveContent writes.
   /// </summary>
   IOpaqueExpression IAbstraction.Mapping
   {
      get
      {
         return Mapping;
      }
      set
      {
         Mapping = value;
      }
   }
   List<INamedElement> IDependency.Client
   {
      get
      {
         return this.Client;
      }
      set
      {
         this.Client = value;
      }
   }
   List<INamedElement> IDependency.Supplier
   {
      get
      {
         return Supplier;
      }
      set
      {
         Supplier = value;
      }
   }
   List<IRedefinableElement> IDirectedRelationship.Source
   {
      get
      {
         return Source;
      }
      set
      {
         Source = value;
      }
   }
   List<IRedefinableElement> IDirectedRelationship.Target
   {
      get
      {
         return Target;
      }
      set
      {
         Target = value;
      }
   }
   List<IRedefinableElement> IRelationship.RelatedElement
   {
      get
      {
         return RelatedElement;
      }
      set
      {
         RelatedElement = value;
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
   ITemplateParameter IParameterableElement.TemplateParameter
   {
      get
      {
         return this.TemplateParameter;
      }
      set
      {
         this.TemplateParameter = value;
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
   /// Name has no backing field in this class; it forwards to the inherited Name property, which
   /// LoadContent fills from a "name" attribute or element.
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
         return this.Namespace;
      }
      set
      {
         this.Namespace = value;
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
   /// <summary>
   /// Single-valued fields start null, and SaveContent treats null as absent. List fields start as
   /// empty lists.
   /// </summary>
   private List<IDependency> _clientDependency = new List<IDependency>();
   private IClassifier _contract;
   private IClassifier _substitutingClassifier;
   private IOpaqueExpression _mapping;
   private List<INamedElement> _supplier = new List<INamedElement>();
   private List<IRedefinableElement> _source = new List<IRedefinableElement>();
   private List<IRedefinableElement> _target = new List<IRedefinableElement>();
   private VisibilityKind _visibility;
   private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();
   private List<IComment> _ownedComment = new List<IComment>();
   private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
   private IRedefinableElement _owner;
   private ITemplateParameter _owningTemplateParameter;
   private ITemplateParameter _templateParameter;
   private IStringExpression _nameExpression;
   private INamespace _namespace;
   private string _qualifiedName;
   /// <summary>
   /// The constructor is internal, so outside the assembly instances come from the Load methods. It
   /// tags each instance with XmiType.UmlSubstitution.
   /// </summary>
   internal Substitution(XmiFile file, XmiElement parent) : base(file, parent)
   {
      XmiType = XmiType.UmlSubstitution;
   }
   /// <summary>
   /// Resolves the entry called name under parentXElem. A null parent yields null, and an object
   /// that XmiElement.Load already returns as ISubstitution is used as is. Otherwise, if there is
   /// neither a child element nor an attribute with that name, the result is null. An attribute
   /// alone produces a new instance that only records the attribute value as a reference. A child
   /// element is parsed in full by LoadContent, even when an attribute with that name also exists.
   /// Example: for &lt;p sub="a1"/&gt; with name "sub", the reference branch runs.
   /// </summary>
   public static ISubstitution Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement parentXElem, string name)
   {
      if (parentXElem == null)
      {
         return null;
      }
      ISubstitution element = XmiElement.Load(file, owner, parentXElem, name) as ISubstitution;
      if (element == null)
      {
         if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
         {
            return null;
         }
         element = new Substitution(file, owner);
         // Testing the element first gives a child element priority over a same-named attribute;
         // the attribute becomes a reference only when no element is present.
         if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
         {
            element.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)));
         }
         else
         {
            ((Substitution)element).LoadContent(parentXElem.Element(name));
         }
      }
      return element;
   }
   /// <summary>
   /// Works on an element already in hand, so there is no name lookup and no reference branch. A
   /// non-null xelem always yields an instance, either from XmiElement.Load or a new one filled by
   /// LoadContent.
   /// </summary>
   public static ISubstitution Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement xelem)
   {
      if (xelem == null)
      {
         return null;
      }
      ISubstitution element = XmiElement.Load(file, owner, xelem) as ISubstitution;
      if (element == null)
      {
         element = new Substitution(file, owner);
         ((Substitution)element).LoadContent(xelem);
      }
      return element;
   }
   /// <summary>
   /// Null input leaves the object unchanged. After the base step, each property is assigned
   /// whatever its loader returns. Every list property takes the new list built by LoadList with
   /// the given per-item loader, so the previous list is dropped, not merged.
   /// </summary>
   protected override void LoadContent(System.Xml.Linq.XElement xelem)
   {
      if (xelem == null)
      {
         return;
      }
      base.LoadContent(xelem);
      Contract = Classifier.Load(File, this, xelem, "contract");
      SubstitutingClassifier = Classifier.Load(File, this, xelem, "substitutingClassifier");
      Mapping = OpaqueExpression.Load(File, this, xelem, "mapping");
      Client = XmiElement.LoadList(File, this, xelem, "client", (file, parent, elem) => NamedElement.Load(file, parent, elem));
      Supplier = XmiElement.LoadList(File, this, xelem, "supplier", (file, parent, elem) => NamedElement.Load(file, parent, elem));
      Source = XmiElement.LoadList(File, this, xelem, "source", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
      Target = XmiElement.LoadList(File, this, xelem, "target", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
      Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
      RelatedElement = XmiElement.LoadList(File, this, xelem, "relatedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
      OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
      OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
      Owner = RedefinableElement.Load(File, this, xelem, "owner");
      // The class name is fully qualified because the TemplateParameter property would otherwise
      // hide the TemplateParameter type; the Namespace load below does the same for the same
      // reason.
      OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
      TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
      ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
      // Name and QualifiedName are plain strings read with GetAttributeOrElementValue, so either
      // an XML attribute or a child element with that name can supply them.
      Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
      NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
      Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
      QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
   }
   /// <summary>
   /// Writes the base content first, then the members in the order LoadContent reads them. Null
   /// single-valued members are skipped through the null-conditional call, and lists go through
   /// SaveArray.
   /// </summary>
   public override void SaveContent(System.Xml.XmlTextWriter xw)
   {
      base.SaveContent(xw);
      Contract?.Save(xw, "contract");
      SubstitutingClassifier?.Save(xw, "substitutingClassifier");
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
      // QualifiedName may have been read from an attribute, but it is always written as a
      // "qualifiedName" child element, and only when it is non-null.
      if (QualifiedName != null)
      {
         xw.WriteElementString("qualifiedName", QualifiedName);
      }
   }
}
