/*
 * Represents a top-level UML model in an XMI file and its packaged elements. LoadModels loads
 * every Model child in the file's UML namespace through LoadModel, which sets the name, empty when
 * absent, and each packagedElement child; Save writes uml:Model, the base data and those elements
 * in list order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using System.Xml.Serialization;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements
{
    public class XmiUmlModel : XmiElement
    {
        public XmiUmlModel(XmiFile file)
            : base(file)
        {
        }

        private List<PackagedElement> packagedElements = new List<PackagedElement>();

        public List<PackagedElement> PackagedElements
        {
            get
            {
                return packagedElements;
            }
            set
            {
                packagedElements = value;
            }
        }

        public static IEnumerable<XmiUmlModel> LoadModels(XmiFile file, XElement xelem)
        {
            // Models are gathered into a list, so all are loaded before the call returns; no Model
            // children gives an empty list.
            List<XmiUmlModel> models = new List<XmiUmlModel>();

            foreach (var item in xelem.Elements(file.UmlNamespace + "Model"))
            {
                var model = LoadModel(file, item);
                models.Add(model);
            }

            return models;
        }

        public static XmiUmlModel LoadModel(XmiFile file, XElement xelem)
        {
            var id = XmlUtils.GetValue(xelem.Attribute(file.XmiNamespace + "id"));
            var name = XmlUtils.GetAttributeOrElementValue(xelem, "name", "");

            XmiUmlModel model = new XmiUmlModel(file);
            model.Name = name;

            // LoadCommon is not called here, so Name and the packaged elements are the only data
            // set; children use the unqualified name packagedElement, unlike the namespaced Model
            // lookup.
            foreach (var item in xelem.Elements("packagedElement"))
            {
                model.packagedElements.Add(PackagedElement.Load(file, item));
            }

            return model;
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("uml:Model");

            base.Save(xw);

            foreach (var item in packagedElements)
            {
                item.Save(xw);
            }

            xw.WriteEndElement();
        }
    }
}
