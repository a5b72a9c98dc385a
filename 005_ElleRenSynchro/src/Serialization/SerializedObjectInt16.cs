/*
 * Wraps a 16-bit integer for binary round-tripping: a tag byte, the base fields, then the two-byte
 * value, which ReadFromStream reads back in that same order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElleRen.Synchro.Serialization
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObjectInt16 : SerializedObject, ISerializedPrimitiveObject
    {
        private short data;

        [System.Runtime.Serialization.DataMember]
        public short Data
        {
            get { return data; }
            set { data = value; }
        }

        public SerializedObjectInt16()
        {
        }

        public SerializedObjectInt16(short data)
        {
            this.data = data;
        }

        protected override void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            sw.Write((byte)9);
            base.WriteToStream(sw, written);
            // The short is written as two little-endian bytes, so -2 becomes FE FF, and ReadInt16
            // reverses it.
            sw.Write(data);
        }

        protected override void ReadFromStream(BinaryReader br, List<SerializedObject> objects)
        {
            br.ReadByte();
            base.ReadFromStream(br, objects);
            data = br.ReadInt16();
        }

        public object GetData()
        {
            return this.data;
        }
    }
}
