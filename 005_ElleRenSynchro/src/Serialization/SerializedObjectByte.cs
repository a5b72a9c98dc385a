/*
 * Wraps a single byte for binary round-tripping in the serialized object graph: a tag byte, the
 * base fields, then the raw value byte, read back in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElleRen.Synchro.Serialization
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObjectByte : SerializedObject, ISerializedPrimitiveObject
    {
        private byte data;

        [System.Runtime.Serialization.DataMember]
        public byte Data
        {
            get { return data; }
            set { data = value; }
        }

        public SerializedObjectByte()
        {
        }

        public SerializedObjectByte(byte data)
        {
            this.data = data;
        }

        protected override void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            sw.Write((byte)8);
            base.WriteToStream(sw, written);
            // The value takes exactly one byte, with no length or null flag, because a byte can
            // never be null.
            sw.Write(data);
        }

        protected override void ReadFromStream(BinaryReader br, List<SerializedObject> objects)
        {
            br.ReadByte();
            base.ReadFromStream(br, objects);
            data = br.ReadByte();
        }

        public object GetData()
        {
            return this.data;
        }
    }
}
