/*
 * Model element for a custom entity type driven by a definition. The definition itself is not
 * serialized; only its GlobalUniqueID is kept as CustomSubType. That ID is written to a
 * "custom-entity" XML element and used after an XML load or binary deserialization to look the
 * definition up again through CustomDiagramManager. Container behavior comes from the definition
 * and is false while none is set.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

using XTxML = System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Custom
{
    [Serializable]
    public abstract class CustomEntity : ModelElement, ICustomElement
    {
        /// <summary>
        /// Excluded from binary serialization; UpdateAfterDeserialization looks it up again from
        /// customSubType.
        /// </summary>
        [NonSerialized]
        private ElementDefinition definition;
        public ElementDefinition Definition
        {
            get { return definition; }
            // Setting a definition also records its ID, so the value must not be null, since its
            // GlobalUniqueID is read.
            set
            {
                definition = value;
                customSubType = definition.GlobalUniqueID;
            }
        }

        private string customSubType;
        public string CustomSubType
        {
            get { return customSubType; }
        }

        public override bool IsContainer
        {
            get { return definition != null ? definition.IsContainer : false; }
        }

        public override bool AllowContainerChange
        {
            get { return definition != null ? definition.AllowedContainerChange : false; }
        }

        protected CustomEntity() : base()
        {
        }

        public CustomEntity(Project project, string name) : base(project, name)
        {
        }

        public CustomEntity(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("custom-entity");
            xw.WriteAttributeString("sub-type", customSubType);
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XTxML::XElement xelem)
        {
            // Expects a "custom-entity" child element; the sub-type read from it is resolved
            // against this element's project.
            XTxML::XElement elem = xelem.Element("custom-entity");
            customSubType = XmlUtils.GetValue(elem.Attribute("sub-type"));
            definition = CustomDiagramManager.Instance.GetCustomTypeDefinition(Project, customSubType);
        }

        public override void UpdateAfterDeserialization(List<ConcreteDiagramElement> items)
        {
            base.UpdateAfterDeserialization(items);
            // Runs after the base update, then looks the definition up again because the field was
            // not serialized.
            definition = CustomDiagramManager.Instance.GetCustomTypeDefinition(Project, customSubType);
        }
    }
}
