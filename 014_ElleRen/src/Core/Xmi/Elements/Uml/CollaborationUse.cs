namespace ElleRen.Core.Xmi.Elements.Uml
{
   using System.Collections.Generic;
   using System.Linq;
   using System.Xml;
   using System.Xml.Linq;
   using GarreTix.Common.Utils;
   

   /// <summary>
   /// Class CollaborationUse
   /// </summary>
   public class CollaborationUse : XmiElement, ICollaborationUse
   {
      /// <summary>
      /// Every list field starts as an empty list, so a newly constructed instance has no null
      /// lists. LoadContent replaces each list with whatever LoadList returns, and the setters
      /// accept any value, including null.
      /// </summary>
      private List<IDependency> _roleBinding = new List<IDependency>();
      private ICollaboration _type;
      private List<IDependency> _clientDependency = new List<IDependency>();
      private IStringExpression _nameExpression;
      private INamespace _namespace;
      private string _qualifiedName;
      private VisibilityKind _visibility;
      private List<IComment> _ownedComment = new List<IComment>();
      private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
      private IRedefinableElement _owner;

      /// <summary>
      /// Initializes a new instance of the <see cref="CollaborationUse"/> class.
      /// </summary>
      /// <param name="file">The XMI file.</param>
      /// <param name="parent">The parent XMI element.</param>
      internal CollaborationUse(XmiFile file, XmiElement parent)
         : base(file, parent)
      {
         // The constructor is internal, so code outside this assembly gets instances only through
         // the Load overloads. XmiType is set after the base constructor has run.
         this.XmiType = XmiType.UmlCollaborationUse;
      }

      /// <summary>
      /// Gets or sets the role bindings.
      /// </summary>
      public List<IDependency> RoleBinding
      {
         get { return _roleBinding; }
         set { _roleBinding = value; }
      }

      /// <summary>
      /// Gets or sets the type.
      /// </summary>
      public ICollaboration Type
      {
         get { return _type; }
         set { _type = value; }
      }

      /// <summary>
      /// Gets or sets the client dependencies.
      /// </summary>
      public List<IDependency> ClientDependency
      {
         get { return _clientDependency; }
         set { _clientDependency = value; }
      }

      /// <summary>
      /// Gets or sets the name expression.
      /// </summary>
      public IStringExpression NameExpression
      {
         get { return _nameExpression; }
         set { _nameExpression = value; }
      }

      /// <summary>
      /// Gets or sets the namespace.
      /// </summary>
      public INamespace Namespace
      {
         get { return _namespace; }
         set { _namespace = value; }
      }

      /// <summary>
      /// Gets or sets the qualified name.
      /// </summary>
      public string QualifiedName
      {
         get { return _qualifiedName; }
         set { _qualifiedName = value; }
      }

      /// <summary>
      /// Gets or sets the visibility.
      /// </summary>
      public VisibilityKind Visibility
      {
         get { return _visibility; }
         set { _visibility = value; }
      }

      /// <summary>
      /// Gets or sets the owned comments.
      /// </summary>
      public List<IComment> OwnedComment
      {
         get { return _ownedComment; }
         set { _ownedComment = value; }
      }

      /// <summary>
      /// Gets or sets the owned elements.
      /// </summary>
      public List<IRedefinableElement> OwnedElement
      {
         get { return _ownedElement; }
         set { _ownedElement = value; }
      }

      /// <summary>
      /// Gets or sets the owner.
      /// </summary>
      public IRedefinableElement Owner
      {
         get { return _owner; }
         set { _owner = value; }
      }

      /// <summary>
      /// The explicit interface members forward to the public properties, so both views share one
      /// set of backing fields. Replacing a list through the interface replaces it for the class as
      /// well.
      /// </summary>
      List<IDependency> INamedElement.ClientDependency
      {
         get { return ClientDependency; }
         set { ClientDependency = value; }
      }

      /// <summary>
      /// This class declares no field for Name; the interface forwards to the inherited member,
      /// which LoadContent also sets.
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

      /// <summary>
      /// Loads the specified file.
      /// </summary>
      /// <param name="file">The file.</param>
      /// <param name="parentXElem">The parent XML elem.</param>
      /// <param name="name">The name.</param>
      /// <returns>ICollaborationUse.</returns>
      public static ICollaborationUse Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
      {
         if (parentXElem == null)
         {
            return null;
         }

         // If the base lookup already yields an ICollaborationUse, it is returned as is and
         // nothing is parsed again. A result of any other type becomes null through the "as" cast,
         // and a fresh instance is built instead.
         ICollaborationUse element = XmiElement.Load(file, owner, parentXElem, name) as ICollaborationUse;
         if (element == null)
         {
            // With neither a child element nor an attribute of that name, the property is absent
            // and null is returned.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
               return null;
            }

            element = new CollaborationUse(file, owner);
            // An attribute without a child element is taken as a reference only, and no members
            // are loaded. When both are present, the child element wins and is parsed in full.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
               ((CollaborationUse)element).SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
            }
            else
            {
               ((CollaborationUse)element).LoadContent(parentXElem.Element(name));
            }           
         }

         return element;
      }

      /// <summary>
      /// Loads the specified file.
      /// </summary>
      /// <param name="file">The file.</param>
      /// <param name="xelem">The XML elem.</param>
      /// <returns>ICollaborationUse.</returns>
      public static ICollaborationUse Load(XmiFile file, XmiElement owner, XElement xelem)
      {
         if (xelem == null)
         {
            return null;
         }

         // This follows the same fallback as the named overload, but xelem is the element's own
         // content, so there is no reference path.
         ICollaborationUse element = XmiElement.Load(file, owner, xelem) as ICollaborationUse;
         if (element == null)
         {
            element = new CollaborationUse(file, owner);
            ((CollaborationUse)element).LoadContent(xelem);
         }

         return element;
      }

      /// <summary>
      /// Loads the members of this object from the passed-in xml element.
      /// </summary>
      /// <param name="xelem">The xml element representing this object.</param>
      protected override void LoadContent(XElement xelem)
      {
         // A null element leaves every member unchanged, including the empty lists from the field
         // initialisers.
         if (xelem == null)
         {
            return;
         }

         // Base content is read before any member, and every child loaded below gets this element
         // as its parent.
         base.LoadContent(xelem);

         RoleBinding = XmiElement.LoadList(File, this, xelem, "roleBinding", (file, parent, elem) => Dependency.Load(file, parent, elem));

         this.Type = Collaboration.Load(File, this, xelem, "type");

         this.ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));

         this.Name = xelem.GetAttributeOrElementValue("name");

         this.NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");

         // The type name is fully qualified because, inside this class, the simple name Namespace
         // binds to the Namespace property rather than the type.
         this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");

         this.QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");

         this.Visibility = VisibilityKind.Load(File, this, xelem, "visibility");

         this.OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));

         this.OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));

         this.Owner = RedefinableElement.Load(File, this, xelem, "owner");
      }

      /// <summary>
      /// Saves the contents to the specified XML writer.
      /// </summary>
      /// <param name="xw">The XML TextWriter.</param>
      public override void SaveContent(XmlTextWriter xw)
      {
         base.SaveContent(xw);
			
         // Apart from name, members are written in the order LoadContent reads them. Single-valued
         // members that are null are left out by the ?. calls.
         this.SaveArray(xw, "roleBinding", this.RoleBinding);
         this.Type?.Save(xw, "type");
         this.SaveArray(xw, "clientDependency", this.ClientDependency);
         this.NameExpression?.Save(xw, "nameExpression");
         this.Namespace?.Save(xw, "namespace");
         // Only null is skipped; an empty string is still written as an empty qualifiedName
         // element.
         if (this.QualifiedName != null)
         {
            xw.WriteElementString("qualifiedName", this.QualifiedName);
         }
         this.Visibility?.Save(xw, "visibility");
         this.SaveArray(xw, "ownedComment", this.OwnedComment);
         this.SaveArray(xw, "ownedElement", this.OwnedElement);
         this.Owner?.Save(xw, "owner");
      }
   }
}
