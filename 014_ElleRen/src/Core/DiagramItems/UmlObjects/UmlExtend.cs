/*
 * Models an extend relation that carries the "extend" stereotype and an extension point name. The
 * public constructors add the stereotype through Initialize, but the protected parameterless one
 * does not. The extension point is saved as the "extension-point" attribute of an "extend"
 * element. It is read back after the base detail has been loaded.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.AppModelling;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.ProjectXml;
using ElleRen.Core.Storage;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlExtend : AbstractRelation<ConcreteUmlExtend>
    {
        /// <summary>The element's UML visibility (XMI import and export read and write it).</summary>
        public ElleRen.Types.VisibilityType Visibility { get; set; } = ElleRen.Types.VisibilityTypes.Undefined;

        #region Properties

        public override string TypeName
        {
            get { return "extend"; }
        }

        /// <summary>
        /// The change mark is raised only when the new text differs from the current one; the
        /// default is an empty string.
        /// </summary>
        [Comparable]
        public string ExtensionPoint
        {
            get { return extensionPoint; }
            set
            {
                if (extensionPoint != value)
                    MarkAsChanged();
                extensionPoint = value;
            }
        }

        #endregion

        #region Fields

        string extensionPoint = "";

        #endregion

        #region Constructors

        protected UmlExtend() { }

        public UmlExtend(Project project, string name) : base(project, name)
        {
            Initialize();
        }

        public UmlExtend(Project project, string name, string id) : base(project, name, id)
        {
            Initialize();
        }

        /// <summary>
        /// The string is converted to a Stereotype by an explicit cast, and the stereotype is added
        /// once per construction.
        /// </summary>
        void Initialize()
        {
            AddStereotype((Stereotype)"extend");
        }

        #endregion

        #region Methods

        public override ConcreteUmlExtend CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlExtend(this);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("extend");
            xw.WriteAttributeString("extension-point", extensionPoint);
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
        {
            // The base detail is read first. The "extend" child element is expected to be present.
            // The value goes through the ExtensionPoint setter, so a loaded value that differs
            // from the current one marks the relation changed.
            base.SetDetailsFromXElement(reader, xElem);

            var xEntry = xElem.Element("extend");
            ExtensionPoint = SimXmlReader.GetValue(xEntry.Attribute("extension-point"));
        }
        #endregion
    }
}
