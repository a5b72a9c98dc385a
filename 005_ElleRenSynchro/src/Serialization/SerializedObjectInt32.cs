/*
 * Wraps a 32-bit integer for binary round-tripping: a tag byte, the base fields, then the
 * four-byte value, which ReadFromStream reads in that same order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElleRen.Synchro.Serialization
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObjectInt32 : SerializedObject, ISerializedPrimitiveObject
    {
        private int data;

        [System.Runtime.Serialization.DataMember]
        public int Data
        {
            get { return data; }
            set { data = value; }
        }

        public SerializedObjectInt32()
        {
        }

        public SerializedObjectInt32(int data)
        {
            this.data = data;
        }

        protected override void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            sw.Write((byte)10);
            base.WriteToStream(sw, written);
            // The int takes four little-endian bytes; 10 is written as 0A 00 00 00 and read back
            // by ReadInt32.
            sw.Write(data);
        }

        protected override void ReadFromStream(BinaryReader br, List<SerializedObject> objects)
        {
            br.ReadByte();
            base.ReadFromStream(br, objects);
            data = br.ReadInt32();
        }

        public object GetData()
        {
            return this.data;
        }
    }
}
