namespace ElleRen.Core.Xmi.Elements.Uml
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Xml;
   using System.Xml.Linq;
   using GarreTix.Common.Utils;
   

   /// <summary>
   /// Class Comment
   /// </summary>
   public class Comment : XmiElement, IComment
   {
      /// <summary>
      /// AnnotatedElement lists the elements this comment is attached to. The owned lists and owner
      /// are the ones every element carries. Each list starts empty and is replaced by LoadContent.
      /// </summary>
      private List<IRedefinableElement> _annotatedElement = new List<IRedefinableElement>();
      private string _body;
      private List<IComment> _ownedComment = new List<IComment>();
      private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
      private IRedefinableElement _owner;

      /// <summary>
      /// Initializes a new instance of the <see cref="Comment"/> class.
      /// </summary>
      /// <param name="file">The XMI file.</param>
      /// <param name="parent">The parent XMI element.</param>
      internal Comment(XmiFile file, XmiElement parent)
         : base(file, parent)
      {
         // The internal constructor means code outside this assembly gets instances only from
         // Load. XmiType marks this element as a comment.
         this.XmiType = XmiType.UmlComment;
      }

      /// <summary>
      /// Gets or sets the annotated elements.
      /// </summary>
      public List<IRedefinableElement> AnnotatedElement
      {
         get { return _annotatedElement; }
         set { _annotatedElement = value; }
      }

      /// <summary>
      /// Gets or sets the body.
      /// </summary>
      public string Body
      {
         get { return _body; }
         set { _body = value; }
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
      /// These forward to the public properties, so the interface view and the class share one set
      /// of fields.
      /// </summary>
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
      /// <returns>IComment.</returns>
      public static IComment Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
      {
         if (parentXElem == null)
         {
            return null;
         }

         // A comment from the base lookup is returned without being parsed again. Any other result
         // falls through, and a new comment is built.
         IComment element = XmiElement.Load(file, owner, parentXElem, name) as IComment;
         if (element == null)
         {
            // With no child element and no attribute of that name, there is no comment here and
            // null is returned.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
               return null;
            }

            element = new Comment(file, owner);
            // An attribute alone is taken as a reference, and body and lists stay at their
            // defaults. When both exist, the child element is parsed.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
               ((Comment)element).SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
            }
            else
            {
               ((Comment)element).LoadContent(parentXElem.Element(name));
            }           
         }

         return element;
      }

      /// <summary>
      /// Loads the specified file.
      /// </summary>
      /// <param name="file">The file.</param>
      /// <param name="xelem">The XML elem.</param>
      /// <returns>IComment.</returns>
      public static IComment Load(XmiFile file, XmiElement owner, XElement xelem)
      {
         if (xelem == null)
         {
            return null;
         }

         IComment element = XmiElement.Load(file, owner, xelem) as IComment;
         if (element == null)
         {
            element = new Comment(file, owner);
            ((Comment)element).LoadContent(xelem);
         }

         return element;
      }

      /// <summary>
      /// Loads the members of this object from the passed-in xml element.
      /// </summary>
      /// <param name="xelem">The xml element representing this object.</param>
      protected override void LoadContent(XElement xelem)
      {
         // A null element leaves all members unchanged.
         if (xelem == null)
         {
            return;
         }

         base.LoadContent(xelem);

         AnnotatedElement = XmiElement.LoadList(File, this, xelem, "annotatedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));

         this.Body = xelem.GetAttributeOrElementValue("body");

         // Owned comments load through Comment.Load itself, so nested comments recurse, each with
         // the enclosing comment as parent. Nesting depth is bounded only by the XML.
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
			
         SaveArray(xw, "annotatedElement", AnnotatedElement);
         // Only a null body is skipped; an empty body is written as an empty element. The body is
         // always written back as a child element.
         if (this.Body != null)
         {
            xw.WriteElementString("body", this.Body);
         }
         this.SaveArray(xw, "ownedComment", this.OwnedComment);
         this.SaveArray(xw, "ownedElement", this.OwnedElement);
         this.Owner?.Save(xw, "owner");
      }
   }
}
