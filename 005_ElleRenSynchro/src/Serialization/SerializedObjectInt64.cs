/*
 * Wraps a 64-bit integer for binary round-tripping: a tag byte, the base fields, then the
 * eight-byte value, which ReadFromStream reads in that same order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElleRen.Synchro.Serialization
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObjectInt64 : SerializedObject, ISerializedPrimitiveObject
    {
        private long data;

        [System.Runtime.Serialization.DataMember]
        public long Data
        {
            get { return data; }
            set { data = value; }
        }

        public SerializedObjectInt64()
        {
        }

        public SerializedObjectInt64(long data)
        {
            this.data = data;
        }

        protected override void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            sw.Write((byte)11);
            base.WriteToStream(sw, written);
            // The long takes eight little-endian bytes, and ReadInt64 in ReadFromStream reads them
            // back in full.
            sw.Write(data);
        }

        protected override void ReadFromStream(BinaryReader br, List<SerializedObject> objects)
        {
            br.ReadByte();
            base.ReadFromStream(br, objects);
            data = br.ReadInt64();
        }

        public object GetData()
        {
            return this.data;
        }
    }
}
