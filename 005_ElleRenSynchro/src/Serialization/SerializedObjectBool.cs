/*
 * Wraps a single bool so it can be written to and read back from a binary stream as one node of a
 * serialized object graph, and returns the value boxed through GetData.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElleRen.Synchro.Serialization
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObjectBool : SerializedObject, ISerializedPrimitiveObject
    {
        private bool data;

        [System.Runtime.Serialization.DataMember]
        public bool Data
        {
            get { return data; }
            set { data = value; }
        }

        public SerializedObjectBool()
        {
        }

        public SerializedObjectBool(bool data)
        {
            this.data = data;
        }

        protected override void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            // This tag byte comes before the base fields, and ReadFromStream reads and discards
            // it, so both methods must keep the same order: tag, base fields, value byte.
            sw.Write((byte)7);
            base.WriteToStream(sw, written);

            // Write data
            if (data) sw.Write((byte)1);
            else sw.Write((byte)0);
        }

        protected override void ReadFromStream(BinaryReader br, List<SerializedObject> objects)
        {
            br.ReadByte();
            base.ReadFromStream(br, objects);

            // Read data
            byte x = br.ReadByte();
            // Only a byte of 1 reads as true; 0 and any other value such as 2 read as false rather
            // than failing.
            this.data = (x == 1);
        }

        public object GetData()
        {
            return this.data;
        }
    }
}
