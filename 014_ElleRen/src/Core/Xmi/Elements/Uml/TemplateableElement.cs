/*
 * Reads a UML templateable element from XMI and writes it back. It holds an owned template
 * signature, a list of template bindings, owned comments, owned elements and an owner. Loading
 * nests: each template binding is read through TemplateBinding.Load, and a binding's BoundElement
 * is read back through TemplateableElement.Load, so nested XML alternates between the two classes.
 * Unlike Substitution and TemplateBinding, its constructor is public and does not set XmiType.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class TemplateableElement : XmiElement, ITemplateableElement
{
   public ITemplateSignature OwnedTemplateSignature
   {
      get
      {
         return _ownedTemplateSignature;
      }
      set
      {
         _ownedTemplateSignature = value;
      }
   }
   public List<ITemplateBinding> TemplateBinding
   {
      get
      {
         return _templateBinding;
      }
      set
      {
         _templateBinding = value;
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
   /// Single-valued fields start null and are skipped on save while null. List fields start as
   /// empty lists.
   /// </summary>
   private ITemplateSignature _ownedTemplateSignature;
   private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();
   private List<IComment> _ownedComment = new List<IComment>();
   private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
   private IRedefinableElement _owner;
   public TemplateableElement(XmiFile file, XmiElement parent) : base(file, parent)
   {
   }
   /// <summary>
   /// Resolves a named entry under parentXElem. A null parent or an absent entry yields null, and
   /// an object XmiElement.Load already returns as ITemplateableElement is reused. Otherwise an
   /// attribute alone gives a reference-only instance, and a child element, which wins over an
   /// attribute with the same name, is parsed by LoadContent.
   /// </summary>
   public static ITemplateableElement Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement parentXElem, string name)
   {
      if (parentXElem == null)
      {
         return null;
      }
      ITemplateableElement element = XmiElement.Load(file, owner, parentXElem, name) as ITemplateableElement;
      if (element == null)
      {
         if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
         {
            return null;
         }
         element = new TemplateableElement(file, owner);
         if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
         {
            element.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)));
         }
         else
         {
            ((TemplateableElement)element).LoadContent(parentXElem.Element(name));
         }
      }
      return element;
   }
   /// <summary>
   /// For an element already in hand, a non-null xelem always yields an instance, reused from
   /// XmiElement.Load or newly built and filled by LoadContent.
   /// </summary>
   public static ITemplateableElement Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement xelem)
   {
      if (xelem == null)
      {
         return null;
      }
      ITemplateableElement element = XmiElement.Load(file, owner, xelem) as ITemplateableElement;
      if (element == null)
      {
         element = new TemplateableElement(file, owner);
         ((TemplateableElement)element).LoadContent(xelem);
      }
      return element;
   }
   /// <summary>
   /// Null input leaves the object unchanged. After the base step, each property is replaced by
   /// what its loader returns, so earlier list contents are dropped rather than merged.
   /// </summary>
   protected override void LoadContent(System.Xml.Linq.XElement xelem)
   {
      if (xelem == null)
      {
         return;
      }
      base.LoadContent(xelem);
      OwnedTemplateSignature = TemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
      // Here TemplateBinding names the property, so the fully qualified class name is needed to
      // reach the static TemplateBinding.Load used as the per-item loader.
      TemplateBinding = XmiElement.LoadList(File, this, xelem, "templateBinding", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem));
      OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
      OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
      Owner = RedefinableElement.Load(File, this, xelem, "owner");
   }
   /// <summary>
   /// Writes the base content first, then the members in load order. The signature and owner are
   /// skipped when null, and the three lists are written by SaveArray.
   /// </summary>
   public override void SaveContent(System.Xml.XmlTextWriter xw)
   {
      base.SaveContent(xw);
      OwnedTemplateSignature?.Save(xw, "ownedTemplateSignature");
      SaveArray(xw, "templateBinding", TemplateBinding);
      SaveArray(xw, "ownedComment", OwnedComment);
      SaveArray(xw, "ownedElement", OwnedElement);
      Owner?.Save(xw, "owner");
   }
}
