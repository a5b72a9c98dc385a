/*
 * Represents a UML combined fragment as an XMI element that can be read from XML and written back.
 * The static Load overloads first ask the XmiElement base lookup for an existing element. Failing
 * that, they build a new CombinedFragment, either as a reference taken from an attribute value or
 * filled from a child element through LoadContent. LoadContent reads each member in turn and
 * passes this instance as the parent of every nested element it loads. SaveContent writes the same
 * members back after the base content, and the explicit interface members forward to the public
 * properties, so both views share one set of fields.
 */
namespace ElleRen.Core.Xmi.Elements.Uml
{
   using System.Collections.Generic;
   using System.Linq;
   using System.Xml;
   using System.Xml.Linq;
   using GarreTix.Common.Utils;
   

   /// <summary>
   /// Class CombinedFragment
   /// </summary>
   public class CombinedFragment : XmiElement, ICombinedFragment
   {
      /// <summary>
      /// The list fields start empty so a fresh instance never hands out null lists, but
      /// LoadContent replaces each one with whatever LoadList returns, and the setters accept any
      /// value, including null.
      /// </summary>
      private List<IGate> _cfragmentGate = new List<IGate>();
      private InteractionOperatorKind _interactionOperator;
      private List<IInteractionOperand> _operand = new List<IInteractionOperand>();
      private List<ILifeline> _covered = new List<ILifeline>();
      /// <summary>
      /// The enclosing interaction and the enclosing operand are held separately; LoadContent fills
      /// each one independently, so both, either or neither may be set after loading.
      /// </summary>
      private IInteraction _enclosingInteraction;
      private IInteractionOperand _enclosingOperand;
      private List<IGeneralOrdering> _generalOrdering = new List<IGeneralOrdering>();
      private List<IDependency> _clientDependency = new List<IDependency>();
      private IStringExpression _nameExpression;
      private INamespace _namespace;
      private string _qualifiedName;
      private VisibilityKind _visibility;
      private List<IComment> _ownedComment = new List<IComment>();
      private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
      private IRedefinableElement _owner;

      /// <summary>
      /// Initializes a new instance of the <see cref="CombinedFragment"/> class.
      /// </summary>
      /// <param name="file">The XMI file.</param>
      /// <param name="parent">The parent XMI element.</param>
      internal CombinedFragment(XmiFile file, XmiElement parent)
         : base(file, parent)
      {
         // The type tag is fixed at construction, so every instance, whether loaded, referenced or
         // built in code, carries the combined-fragment XMI type.
         this.XmiType = XmiType.UmlCombinedFragment;
      }

      /// <summary>
      /// Gets or sets the fragment gates.
      /// </summary>
      public List<IGate> CfragmentGate
      {
         get { return _cfragmentGate; }
         set { _cfragmentGate = value; }
      }

      /// <summary>
      /// Gets or sets the interaction operator.
      /// </summary>
      public InteractionOperatorKind InteractionOperator
      {
         get { return _interactionOperator; }
         set { _interactionOperator = value; }
      }

      /// <summary>
      /// Gets or sets the operands.
      /// </summary>
      public List<IInteractionOperand> Operand
      {
         get { return _operand; }
         set { _operand = value; }
      }

      /// <summary>
      /// Gets or sets the covered lifelines.
      /// </summary>
      public List<ILifeline> Covered
      {
         get { return _covered; }
         set { _covered = value; }
      }

      /// <summary>
      /// Gets or sets the enclosing interaction.
      /// </summary>
      public IInteraction EnclosingInteraction
      {
         get { return _enclosingInteraction; }
         set { _enclosingInteraction = value; }
      }

      /// <summary>
      /// Gets or sets the enclosing operand.
      /// </summary>
      public IInteractionOperand EnclosingOperand
      {
         get { return _enclosingOperand; }
         set { _enclosingOperand = value; }
      }

      /// <summary>
      /// Gets or sets the general orderings.
      /// </summary>
      public List<IGeneralOrdering> GeneralOrdering
      {
         get { return _generalOrdering; }
         set { _generalOrdering = value; }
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
      /// Each explicit interface member forwards to the public property of the same name, so
      /// reading or writing through ICombinedFragment, IInteractionFragment, INamedElement or
      /// IElement touches the same backing field as the class property.
      /// </summary>
      List<ILifeline> IInteractionFragment.Covered
      {
         get { return Covered; }
         set { Covered = value; }
      }

      IInteraction IInteractionFragment.EnclosingInteraction
      {
         get { return EnclosingInteraction; }
         set { EnclosingInteraction = value; }
      }

      IInteractionOperand IInteractionFragment.EnclosingOperand
      {
         get { return EnclosingOperand; }
         set { EnclosingOperand = value; }
      }

      List<IGeneralOrdering> IInteractionFragment.GeneralOrdering
      {
         get { return this.GeneralOrdering; }
         set { this.GeneralOrdering = value; }
      }

      List<IDependency> INamedElement.ClientDependency
      {
         get { return ClientDependency; }
         set { ClientDependency = value; }
      }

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
      /// <returns>ICombinedFragment.</returns>
      public static ICombinedFragment Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
      {
         // A missing parent element yields null rather than an exception, which lets callers chain
         // optional lookups.
         if (parentXElem == null)
         {
            return null;
         }

         // The 'as' cast turns a base result of some other element type into null, so that case
         // falls through to building a new CombinedFragment rather than failing.
         ICombinedFragment element = XmiElement.Load(file, owner, parentXElem, name) as ICombinedFragment;
         if (element == null)
         {
            // When the parent has neither a child element nor an attribute with this name, the
            // member is absent and null is returned, with no instance created.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
               return null;
            }

            element = new CombinedFragment(file, owner);
            // An attribute is treated as a reference only when no child element of the same name
            // exists. For example, if the parent carries an enclosingOperand attribute and no
            // enclosingOperand child, the attribute value becomes a reference; if both exist, the
            // child element wins and its content is loaded.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
               ((CombinedFragment)element).SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
            }
            else
            {
               ((CombinedFragment)element).LoadContent(parentXElem.Element(name));
            }           
         }

         return element;
      }

      /// <summary>
      /// Loads the specified file.
      /// </summary>
      /// <param name="file">The file.</param>
      /// <param name="xelem">The XML elem.</param>
      /// <returns>ICombinedFragment.</returns>
      public static ICombinedFragment Load(XmiFile file, XmiElement owner, XElement xelem)
      {
         // Unlike the named overload, this one receives the element itself, so a non-null element
         // is always either found by the base lookup or loaded in full; it never becomes a bare
         // reference.
         if (xelem == null)
         {
            return null;
         }

         ICombinedFragment element = XmiElement.Load(file, owner, xelem) as ICombinedFragment;
         if (element == null)
         {
            element = new CombinedFragment(file, owner);
            ((CombinedFragment)element).LoadContent(xelem);
         }

         return element;
      }

      /// <summary>
      /// Loads the members of this object from the passed-in xml element.
      /// </summary>
      /// <param name="xelem">The xml element representing this object.</param>
      protected override void LoadContent(XElement xelem)
      {
         // A null element leaves every member at its current value, which for a new instance means
         // empty lists and null single values.
         if (xelem == null)
         {
            return;
         }

         // Base content is loaded before the members declared here, so the members below are read
         // only after the inherited part of the element has been processed.
         base.LoadContent(xelem);

         // Gate.Load and InteractionOperand.Load are passed as method groups, and the compiler
         // picks the three-argument overload that matches the delegate shape; this is the same as
         // the lambdas used for the other lists.
         CfragmentGate = XmiElement.LoadList(File, this, xelem, "cfragmentGate", Gate.Load);
         InteractionOperator = InteractionOperatorKind.Load(File, this, xelem, "interactionOperator");
         Operand = XmiElement.LoadList(File, this, xelem, "operand", InteractionOperand.Load);

         this.Covered = XmiElement.LoadList(File, this, xelem, "covered", (file, parent, elem) => Lifeline.Load(file, parent, elem));

         this.EnclosingInteraction = Interaction.Load(File, this, xelem, "enclosingInteraction");

         this.EnclosingOperand = InteractionOperand.Load(File, this, xelem, "enclosingOperand");

         // The type name is fully qualified because inside this class the simple name
         // GeneralOrdering binds to the list property, which has no Load member. Namespace below
         // is qualified for the same reason.
         this.GeneralOrdering = XmiElement.LoadList(File, this, xelem, "generalOrdering", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.GeneralOrdering.Load(file, parent, elem));

         this.ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));

         // Name is not declared in this class; it is assigned through the inherited member, and
         // GetAttributeOrElementValue is used for this and for QualifiedName.
         this.Name = xelem.GetAttributeOrElementValue("name");

         this.NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");

         this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
         this.QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");

         this.Visibility = VisibilityKind.Load(File, this, xelem, "visibility");

         this.OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));

         this.OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));

         // Owner is loaded last, but every call here uses this instance as the parent, so the read
         // order does not change which element the loaded children are attached to.
         this.Owner = RedefinableElement.Load(File, this, xelem, "owner");
      }

      /// <summary>
      /// Saves the contents to the specified XML writer.
      /// </summary>
      /// <param name="xw">The XML TextWriter.</param>
      public override void SaveContent(XmlTextWriter xw)
      {
         // The base content is written first, then the members in a fixed order that sets the
         // order of the child elements in the output.
         base.SaveContent(xw);
			
         this.SaveArray(xw, "cfragmentGate", this.CfragmentGate);
         // The null-conditional calls skip members that were never loaded or set, so absent single
         // values produce no element at all.
         this.InteractionOperator?.Save(xw, "interactionOperator");
         this.SaveArray(xw, "operand", this.Operand);
         this.SaveArray(xw, "covered", this.Covered);
         this.EnclosingInteraction?.Save(xw, "enclosingInteraction");
         this.EnclosingOperand?.Save(xw, "enclosingOperand");
         this.SaveArray(xw, "generalOrdering", this.GeneralOrdering);
         this.SaveArray(xw, "clientDependency", this.ClientDependency);
         this.NameExpression?.Save(xw, "nameExpression");
         this.Namespace?.Save(xw, "namespace");
         // QualifiedName is written as a plain element string only when non-null; an empty string
         // still produces an empty qualifiedName element.
         if (this.QualifiedName != null)
         {
            xw.WriteElementString("qualifiedName", this.QualifiedName);
         }
         this.Visibility?.Save(xw, "visibility");
         this.SaveArray(xw, "ownedComment", this.OwnedComment);
         this.SaveArray(xw, "ownedElement", this.OwnedElement);
         // Owner is written last, matching its position in LoadContent, so a save of a loaded
         // instance emits the members in the same sequence they were read.
         this.Owner?.Save(xw, "owner");
      }
   }
}
