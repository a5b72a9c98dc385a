/*
 * Wraps a decimal for binary round-tripping: a tag byte, the base fields, then the value, read
 * back in that same order by ReadFromStream.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElleRen.Synchro.Serialization
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObjectDecimal : SerializedObject, ISerializedPrimitiveObject
    {
        private decimal data;

        [System.Runtime.Serialization.DataMember]
        public decimal Data
        {
            get { return data; }
            set { data = value; }
        }

        public SerializedObjectDecimal()
        {
        }

        public SerializedObjectDecimal(decimal data)
        {
            this.data = data;
        }

        protected override void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            sw.Write((byte)12);
            base.WriteToStream(sw, written);
            // BinaryWriter stores a decimal as 16 bytes, which ReadDecimal reads back without
            // losing scale or precision.
            sw.Write(data);
        }

        protected override void ReadFromStream(BinaryReader br, List<SerializedObject> objects)
        {
            br.ReadByte();
            base.ReadFromStream(br, objects);
            data = br.ReadDecimal();
        }

        public object GetData()
        {
            return this.data;
        }
    }
}
