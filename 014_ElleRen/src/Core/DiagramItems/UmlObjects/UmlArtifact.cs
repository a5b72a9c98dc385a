/*
 * Models an artifact element that can hold other elements and keeps source code text keyed by
 * language id. The code is saved as one "source-code" child per entry under "source-codes" and
 * read back through SimXmlReader.LoadSourceCodes.
 */
using System.Collections.Generic;
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlArtifact : ModelElement<ConcreteUmlArtifact>
    {
        public override string TypeName
        {
            get { return "artifact"; }
        }

        public override bool IsContainer
        {
            get { return true; }
        }

        protected UmlArtifact()
        {
        }

        public UmlArtifact(Project project, string name)
            : base(project, name)
        {
        }

        public UmlArtifact(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteUmlArtifact CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlArtifact(this, bounds);
        }

        /// <summary>The artifact's source code by language id.</summary>
        public Dictionary<string, string> SourceCodeBody { get; } = new Dictionary<string, string>();

        public override void SaveDetail(XmlTextWriter xw)
        {
            // With no entries nothing is written, not even an empty "source-codes" element. A null
            // code value is saved as empty text.
            if (SourceCodeBody.Count == 0) return;
            xw.WriteStartElement("source-codes");
            foreach (KeyValuePair<string, string> code in SourceCodeBody)
            {
                xw.WriteStartElement("source-code");
                xw.WriteAttributeString("language", code.Key);
                xw.WriteString(code.Value ?? "");
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Clearing first makes a load replace earlier entries instead of merging with them,
            // and the indexer lets a later duplicate language key overwrite an earlier one.
            SourceCodeBody.Clear();
            foreach (KeyValuePair<string, string> code in SimXmlReader.LoadSourceCodes(elem.Element("source-codes")))
                SourceCodeBody[code.Key] = code.Value;
        }
    }
}
