/*
 * Wraps a float for binary round-tripping: a tag byte, the base fields, then the four-byte IEEE
 * value, which ReadFromStream reads back in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElleRen.Synchro.Serialization
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObjectSingle : SerializedObject, ISerializedPrimitiveObject
    {
        private float data;

        [System.Runtime.Serialization.DataMember]
        public float Data
        {
            get { return data; }
            set { data = value; }
        }

        public SerializedObjectSingle()
        {
        }

        public SerializedObjectSingle(float data)
        {
            this.data = data;
        }

        protected override void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            sw.Write((byte)13);
            base.WriteToStream(sw, written);
            // BinaryWriter stores the float in four bytes, and ReadSingle restores the same bits.
            sw.Write(data);
        }

        protected override void ReadFromStream(BinaryReader br, List<SerializedObject> objects)
        {
            br.ReadByte();
            base.ReadFromStream(br, objects);
            data = br.ReadSingle();
        }

        public object GetData()
        {
            return this.data;
        }
    }
}
