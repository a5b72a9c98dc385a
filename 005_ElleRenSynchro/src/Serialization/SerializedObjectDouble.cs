/*
 * Wraps a double for binary round-tripping: a tag byte, the base fields, then the eight-byte IEEE
 * value, which ReadFromStream reads back in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElleRen.Synchro.Serialization
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObjectDouble : SerializedObject, ISerializedPrimitiveObject
    {
        private double data;

        [System.Runtime.Serialization.DataMember]
        public double Data
        {
            get { return data; }
            set { data = value; }
        }

        public SerializedObjectDouble()
        {
        }

        public SerializedObjectDouble(double data)
        {
            this.data = data;
        }

        protected override void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            sw.Write((byte)14);
            base.WriteToStream(sw, written);
            // BinaryWriter writes the double as eight bytes, so NaN and infinities round-trip
            // unchanged through ReadDouble.
            sw.Write(data);
        }

        protected override void ReadFromStream(BinaryReader br, List<SerializedObject> objects)
        {
            br.ReadByte();
            base.ReadFromStream(br, objects);
            data = br.ReadDouble();
        }

        public object GetData()
        {
            return this.data;
        }
    }
}
