/*
 * Pairs a short index with an optional serialized value, one property entry of a serialized
 * object. WriteToStream emits a leading zero byte, the Int16 index, a presence flag and the value.
 * The static Load reads from the index onward.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElleRen.Synchro.Serialization
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObjectProperty
    {
        private short index;
        private SerializedObject data;

        [System.Runtime.Serialization.DataMember]
        public short Index
        {
            get { return index; }
            set { index = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public SerializedObject Data
        {
            get { return data; }
            set { data = value; }
        }

        public SerializedObjectProperty()
        {
        }

        public SerializedObjectProperty(short index, SerializedObject data)
        {
            this.index = index;
            this.data = data;
        }

        /// <summary>
        /// Layout is byte 0, Int16 index, then flag 0 alone for a null value, or flag 1 followed by
        /// the nested object written through the shared written map.
        /// </summary>
        public virtual void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            // Write begin
            sw.Write((byte)0);

            // Write index
            sw.Write(index);

            // Write data
            if (data == null) sw.Write((byte)0);
            else
            {
                sw.Write((byte)1);
                data.Write(sw, written);
            }
        }

        /// <summary>
        /// Load begins at the index, so the caller must already have consumed the leading zero byte
        /// that WriteToStream emits.
        /// </summary>
        public static SerializedObjectProperty Load(BinaryReader br, List<SerializedObject> objects)
        {
            SerializedObjectProperty obj = new SerializedObjectProperty();

            // Read index
            obj.index = br.ReadInt16();

            // Read data
            byte s = br.ReadByte();
            // Any flag other than 1 leaves data null, which mirrors the null case on the write
            // side.
            if (s == 1) obj.data = SerializedObject.Load(br, objects);

            return obj;
        }
    }
}
