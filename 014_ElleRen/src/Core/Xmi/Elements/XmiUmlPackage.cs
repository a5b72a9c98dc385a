/*
 * Represents a UML package in an XMI file with its packaged elements. LoadPackages loads every
 * Package child in the file's UML namespace through LoadPackage, which sets the name, empty when
 * absent, and loads each packagedElement child; Save writes uml:Package, the base data and those
 * elements in list order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using System.Xml.Serialization;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements
{
    public class XmiUmlPackage : XmiElement
    {
        public XmiUmlPackage(XmiFile file)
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

        public static IEnumerable<XmiUmlPackage> LoadPackages(XmiFile file, XElement xelem)
        {
            // The result is a filled list, not a lazy sequence, so all packages are loaded up
            // front; no Package children gives an empty list.
            List<XmiUmlPackage> packages = new List<XmiUmlPackage>();

            foreach (var item in xelem.Elements(file.UmlNamespace + "Package"))
            {
                var package = LoadPackage(file, item);
                packages.Add(package);
            }

            return packages;
        }

        public static XmiUmlPackage LoadPackage(XmiFile file, XElement xelem)
        {
            var id = XmlUtils.GetValue(xelem.Attribute(file.XmiNamespace + "id"));
            var name = XmlUtils.GetAttributeOrElementValue(xelem, "name", "");

            XmiUmlPackage package = new XmiUmlPackage(file);
            package.Name = name;

            // LoadCommon is not called here, so Name and the packaged elements are the only data
            // set; the unqualified packagedElement name is used, unlike the namespaced Package
            // lookup.
            foreach (var item in xelem.Elements("packagedElement"))
            {
                package.packagedElements.Add(PackagedElement.Load(file, item));
            }

            return package;
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("uml:Package");

            base.Save(xw);

            foreach (var item in packagedElements)
            {
                item.Save(xw);
            }

            xw.WriteEndElement();
        }

    }
}
