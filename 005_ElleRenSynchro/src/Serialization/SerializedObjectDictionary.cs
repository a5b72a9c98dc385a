/*
 * Serializes a dictionary as two parallel lists of serialized keys and values. It writes a tag
 * byte and the base fields, then the key count and each key, then the value count and each value
 * behind a presence flag. ReadFromStream rebuilds both lists in the same order, and the key at
 * position i pairs with the value at position i.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElleRen.Synchro.Serialization
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObjectDictionary : SerializedObject
    {
        private List<SerializedObject> keys;
        private List<SerializedObject> values;

        [System.Runtime.Serialization.DataMember]
        public List<SerializedObject> Keys
        {
            get { return keys; }
            set { keys = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public List<SerializedObject> Values
        {
            get { return values; }
            set { values = value; }
        }

        public SerializedObjectDictionary()
        {
        }

        /// <summary>
        /// Copies both sequences into new lists, so later changes to the caller's collections do
        /// not reach this object.
        /// </summary>
        public SerializedObjectDictionary(string type, IEnumerable<SerializedObject> keys, IEnumerable<SerializedObject> values)
            : base(type)
        {
            this.keys = new List<SerializedObject>(keys);
            this.values = new List<SerializedObject>(values);
        }

        public SerializedObjectDictionary(Type type, IEnumerable<SerializedObject> keys, IEnumerable<SerializedObject> values)
            : this(type.FullName, keys, values)
        {
        }

        protected override void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            sw.Write((byte)3);
            base.WriteToStream(sw, written);

            // Write data
            sw.Write(keys.Count);
            // Keys are written with no presence flag, so every key must be non-null. The same
            // written map goes to every nested Write, so the whole graph shares one record.
            foreach (SerializedObject key in keys) key.Write(sw, written);
            sw.Write(values.Count);
            // For keys [a, b] and values [x, null] the output after the key section is Int32 2,
            // flag 1, x, then flag 0 with nothing after it.
            foreach (SerializedObject value in values)
            {
                if (value == null) sw.Write((byte)0);
                if (value != null)
                {
                    sw.Write((byte)1);
                    value.Write(sw, written);
                }
            }
        }

        protected override void ReadFromStream(BinaryReader br, List<SerializedObject> objects)
        {
            br.ReadByte();
            base.ReadFromStream(br, objects);

            // Read data
            int keysCount = br.ReadInt32();
            keys = new List<SerializedObject>();
            // Each key is loaded with no flag check, which mirrors the unflagged keys on the write
            // side.
            for (int i = 0; i < keysCount; i++) keys.Add(SerializedObject.Load(br, objects));
            int valuesCount = br.ReadInt32();
            values = new List<SerializedObject>();
            for (int i = 0; i < valuesCount; i++)
            {
                byte s = br.ReadByte();
                // Only flag 1 loads a value; any other flag byte adds null, which keeps the values
                // list the same length as the written count.
                if (s == 1) values.Add(SerializedObject.Load(br, objects));
                else values.Add(null);
            }
        }
    }
}
