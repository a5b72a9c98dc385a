/*
 * Represents a SysML ValueType stereotype applied to a UML data type. Load returns null for a
 * missing element, otherwise fills the common fields and resolves base_DataType through the file;
 * Save writes sysml:ValueType with the base data and the reference, and GetBaseId returns the
 * referenced data type id. Inside this namespace the name hides System.ValueType.
 */
using System;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using GarreTix.Common.Utils;
using System.Xml;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.SysML
{
    public class ValueType : XmiElement
    {
        private string baseDataType;

        public string BaseDataType
        {
            get { return baseDataType; }
            set { baseDataType = value; }
        }

        public ValueType(XmiFile file)
            : base(file)
        {
        }

        public static ValueType Load(XmiFile file, XElement xelem)
        {
            if (xelem == null)
                return null;

            ValueType element = new ValueType(file);
            LoadCommon(element, xelem);

            element.baseDataType = file.GetReference(xelem, "base_DataType");

            return element;
        }

        public override void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("sysml:ValueType");

            base.Save(xw);
            XmiFile.SaveReference(xw, "base_DataType", baseDataType);

            xw.WriteEndElement();
        }

        public override string GetBaseId()
        {
            return baseDataType;
        }
    }
}
