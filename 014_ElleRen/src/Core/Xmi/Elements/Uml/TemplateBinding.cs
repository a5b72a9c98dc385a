/*
 * Reads a UML template binding from XMI and writes it back. It holds a bound templateable element,
 * a template signature, a list of parameter substitutions, and the relationship and ownership
 * links also found on Substitution. The static Load methods reuse what XmiElement.Load returns, or
 * else build a new instance, either as an attribute reference or by parsing a child element.
 * LoadContent fills the properties after the base step, and SaveContent writes them back in the
 * same order.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class TemplateBinding : XmiElement, ITemplateBinding
{
   /// <summary>
   /// BoundElement is read through TemplateableElement.Load; when the XML gives only an attribute,
   /// that yields a TemplateableElement holding a reference rather than parsed content.
   /// </summary>
   public ITemplateableElement BoundElement
   {
      get
      {
         return _boundElement;
      }
      set
      {
         _boundElement = value;
      }
   }
   /// <summary>
   /// Each parameter substitution is loaded by TemplateParameterSubstitution.Load; assigning this
   /// property replaces the whole list.
   /// </summary>
   public List<ITemplateParameterSubstitution> ParameterSubstitution
   {
      get
      {
         return _parameterSubstitution;
      }
      set
      {
         _parameterSubstitution = value;
      }
   }
   public ITemplateSignature Signature
   {
      get
      {
         return _signature;
      }
      set
      {
         _signature = value;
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
   /// <summary>
   /// These explicit interface properties forward to the public properties, so reads and writes
   /// through IDirectedRelationship, IRelationship or IElement use the same fields.
   /// </summary>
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
   /// <summary>
   /// Single-valued fields start null, which SaveContent treats as absent. List fields start empty,
   /// so they are non-null until a caller assigns null.
   /// </summary>
   private ITemplateableElement _boundElement;
   private List<ITemplateParameterSubstitution> _parameterSubstitution = new List<ITemplateParameterSubstitution>();
   private ITemplateSignature _signature;
   private List<IRedefinableElement> _source = new List<IRedefinableElement>();
   private List<IRedefinableElement> _target = new List<IRedefinableElement>();
   private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();
   private List<IComment> _ownedComment = new List<IComment>();
   private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
   private IRedefinableElement _owner;
   /// <summary>
   /// The constructor is internal, like Substitution's, and tags the instance with
   /// XmiType.UmlTemplateBinding.
   /// </summary>
   internal TemplateBinding(XmiFile file, XmiElement parent) : base(file, parent)
   {
      XmiType = XmiType.UmlTemplateBinding;
   }
   /// <summary>
   /// Works like Substitution.Load. A null parent gives null, a hit from XmiElement.Load is reused,
   /// and an absent entry gives null. An attribute alone gives a reference-only instance, and a
   /// child element is fully parsed, taking priority over an attribute with the same name.
   /// </summary>
   public static ITemplateBinding Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement parentXElem, string name)
   {
      if (parentXElem == null)
      {
         return null;
      }
      ITemplateBinding element = XmiElement.Load(file, owner, parentXElem, name) as ITemplateBinding;
      if (element == null)
      {
         if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
         {
            return null;
         }
         element = new TemplateBinding(file, owner);
         if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
         {
            element.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)));
         }
         else
         {
            ((TemplateBinding)element).LoadContent(parentXElem.Element(name));
         }
      }
      return element;
   }
   /// <summary>
   /// Given a non-null element, this always returns an instance, either the one XmiElement.Load
   /// recognises or a new one filled by LoadContent.
   /// </summary>
   public static ITemplateBinding Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement xelem)
   {
      if (xelem == null)
      {
         return null;
      }
      ITemplateBinding element = XmiElement.Load(file, owner, xelem) as ITemplateBinding;
      if (element == null)
      {
         element = new TemplateBinding(file, owner);
         ((TemplateBinding)element).LoadContent(xelem);
      }
      return element;
   }
   /// <summary>
   /// Null input is ignored. Otherwise the base content loads first, then every property is
   /// overwritten from the XML, with list properties getting fresh lists from LoadList.
   /// </summary>
   protected override void LoadContent(System.Xml.Linq.XElement xelem)
   {
      if (xelem == null)
      {
         return;
      }
      base.LoadContent(xelem);
      BoundElement = TemplateableElement.Load(File, this, xelem, "boundElement");
      ParameterSubstitution = XmiElement.LoadList(File, this, xelem, "parameterSubstitution", (file, parent, elem) => TemplateParameterSubstitution.Load(file, parent, elem));
      Signature = TemplateSignature.Load(File, this, xelem, "signature");
      Source = XmiElement.LoadList(File, this, xelem, "source", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
      Target = XmiElement.LoadList(File, this, xelem, "target", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
      RelatedElement = XmiElement.LoadList(File, this, xelem, "relatedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
      OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
      OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
      Owner = RedefinableElement.Load(File, this, xelem, "owner");
   }
   /// <summary>
   /// The write order matches LoadContent's read order. Null single-valued members are omitted, and
   /// lists are written by SaveArray.
   /// </summary>
   public override void SaveContent(System.Xml.XmlTextWriter xw)
   {
      base.SaveContent(xw);
      BoundElement?.Save(xw, "boundElement");
      SaveArray(xw, "parameterSubstitution", ParameterSubstitution);
      Signature?.Save(xw, "signature");
      SaveArray(xw, "source", Source);
      SaveArray(xw, "target", Target);
      SaveArray(xw, "relatedElement", RelatedElement);
      SaveArray(xw, "ownedComment", OwnedComment);
      SaveArray(xw, "ownedElement", OwnedElement);
      Owner?.Save(xw, "owner");
   }
}
