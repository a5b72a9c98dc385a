/*
 * Wraps a DateTime for binary round-tripping: a tag byte, the base fields, then the value packed
 * into one Int64, with ReadFromStream reading the same sequence back.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElleRen.Synchro.Serialization
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObjectDateTime : SerializedObject, ISerializedPrimitiveObject
    {
        private DateTime data;

        [System.Runtime.Serialization.DataMember]
        public DateTime Data
        {
            get { return data; }
            set { data = value; }
        }

        public SerializedObjectDateTime()
        {
        }

        public SerializedObjectDateTime(DateTime data)
        {
            this.data = data;
        }

        protected override void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            sw.Write((byte)15);
            base.WriteToStream(sw, written);
            // ToBinary packs the ticks and the Kind into eight bytes, and DateTime.FromBinary in
            // ReadFromStream unpacks them, so the Kind survives the round trip.
            sw.Write(data.ToBinary());
        }

        protected override void ReadFromStream(BinaryReader br, List<SerializedObject> objects)
        {
            br.ReadByte();
            base.ReadFromStream(br, objects);

            data = DateTime.FromBinary(br.ReadInt64());
        }

        public object GetData()
        {
            return this.data;
        }
    }
}
