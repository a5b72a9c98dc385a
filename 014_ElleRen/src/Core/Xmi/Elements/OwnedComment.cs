/*
 * Reads and writes a UML comment: its body text and the elements it annotates.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements
{
    public class OwnedComment : OwnedElement
    {
        List<Reference> annotatedElements = new List<Reference>();
        string body;

        public List<Reference> AnnotatedElements
        {
            get { return annotatedElements; }
            set { annotatedElements = value; }
        }

        public string Body
        {
            get { return body; }
            set { body = value; }
        }

        public OwnedComment(XmiFile file, XmiElement owner)
            : base(file, owner)
        {
            // Marks the object as a UML comment from construction on.
            this.XmiType = XmiType.UmlComment;
        }

        public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
        {
            OwnedComment ocmt = new OwnedComment(file, owner);
            XmiElement.LoadCommon(ocmt, elem);
            // Accepts both forms that LoadReferenceArray reads: a space-separated annotatedElement
            // attribute such as "a1 b2", which gives two references, or repeated annotatedElement
            // child elements.
            ocmt.annotatedElements = Reference.LoadReferenceArray(file, elem, "annotatedElement").ToList();
            ocmt.body = elem.GetAttributeOrElementValue("body");
            return ocmt;
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("ownedComment");
            base.Save(xw);
            // A null body is left out rather than written as an empty element; the annotated
            // element references follow the body.
            if (body != null)
                xw.WriteElementString("body", body);
            SaveReferenceElements(xw, "annotatedElement", annotatedElements);
            xw.WriteEndElement();
        }
    }
}
