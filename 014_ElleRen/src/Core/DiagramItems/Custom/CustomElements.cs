// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Custom;

    /// <summary>
    /// A relationship whose look comes from a user-defined ElementDefinition; only the definition's
    /// GlobalUniqueID is kept and saved, and the definition is looked up again from it on load and
    /// after deserialization.
    /// </summary>
    [Serializable]
    public class CustomRelationship : AbstractRelation<global::ElleRen.Core.DiagramItems.Custom.ConcreteCustomRelationship>
    {
        public const string ElementTypeName = "custom-relationship";

        public override string TypeName => ElementTypeName;

        protected CustomRelationship() { }

        public CustomRelationship(Project project, string name) : base(project, name) { }

        public CustomRelationship(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>Not serialized: looked up again by CustomSubType after loading.</summary>
        [NonSerialized]
        private ElementDefinition definition;
        /// <summary>
        /// Survives binary serialization, unlike definition, so it is the key that brings the
        /// definition back.
        /// </summary>
        private string customSubType;

        /// <summary>The user-defined kind: line size and style, caps.</summary>
        public ElementDefinition Definition
        {
            get { return definition; }
            set
            {
                definition = value;
                // Keeps the id in step with the definition; setting null clears it, so saving then
                // writes an empty sub-type.
                customSubType = value?.GlobalUniqueID;
                // Shapes already on diagrams must lay out again for the new definition.
                InvalidateLayoutOfAllInstances();
            }
        }

        public string CustomSubType => customSubType;

        /// <summary>
        /// The bounds are not passed on; the relation shape is built from the element alone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Custom.ConcreteCustomRelationship CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Custom.ConcreteCustomRelationship(this);

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement(ElementTypeName);
            // Written as a child element named by ElementTypeName, the same child
            // SetDetailsFromXElement reads the attribute from.
            xw.WriteAttributeString("sub-type", customSubType ?? "");
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            customSubType = SimXmlReader.GetValue(elem?.Element(ElementTypeName)?.Attribute("sub-type"));
            // Replaces any earlier definition with the one looked up for the id just read.
            definition = CustomDiagramManager.Instance.GetCustomTypeDefinition(Project, customSubType);
        }

        public override void UpdateAfterDeserialization(System.Collections.Generic.List<IConcreteDiagramElement> items)
        {
            base.UpdateAfterDeserialization(items);
            // This path restores from a serialized object rather than XML: customSubType comes
            // back with it but definition does not.
            definition = CustomDiagramManager.Instance.GetCustomTypeDefinition(Project, customSubType);
        }
    }
