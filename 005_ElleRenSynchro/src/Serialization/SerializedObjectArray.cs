/*
 * Carries arrays and Add-based collections as an ordered list of child nodes, plus the dimensions
 * of arrays with more than one rank. WriteToStream puts its own tag 4 before the shared header.
 * ReadFromStream skips that byte because SerializedObject.Load rewinds to it, and lengths and
 * items then follow in the same order on both sides.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// The items of an array or other collection, in order; Lengths holds the dimensions of an array
    /// of more than one rank. Wire form: tag 4, header, a presence byte and the lengths, then the
    /// item count and flagged items.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObjectArray : SerializedObject
    {
        [System.Runtime.Serialization.DataMember]
        public List<SerializedObject> Items { get; set; } = new List<SerializedObject>();

        [System.Runtime.Serialization.DataMember]
        public List<int> Lengths { get; set; }

        public SerializedObjectArray()
        {
        }

        public SerializedObjectArray(string type, IEnumerable<SerializedObject> items, IEnumerable<int> lengths = null)
            : base(type)
        {
            Items = new List<SerializedObject>(items);
            if (lengths != null) Lengths = new List<int>(lengths);
        }

        protected override void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            sw.Write((byte)4);
            base.WriteToStream(sw, written);
            // The presence byte is 0 when Lengths is null, for vectors and collections. For a 2x3
            // array the writer emits 1, the count 2, then 2 and 3.
            if (Lengths == null) sw.Write((byte)0);
            else
            {
                sw.Write((byte)1);
                sw.Write(Lengths.Count);
                foreach (int length in Lengths) sw.Write(length);
            }
            sw.Write(Items.Count);
            foreach (SerializedObject item in Items)
            {
                // Each item has a flag byte, so a null item keeps its slot. A non-null item goes
                // through Write and may become a back reference.
                if (item == null) sw.Write((byte)0);
                else
                {
                    sw.Write((byte)1);
                    item.Write(sw, written);
                }
            }
        }

        protected override void ReadFromStream(BinaryReader br, List<SerializedObject> objects)
        {
            // Skips the tag 4 byte that Load pushed back.
            br.ReadByte();
            base.ReadFromStream(br, objects);
            if (br.ReadByte() == 1)
            {
                int rank = br.ReadInt32();
                Lengths = new List<int>();
                for (int i = 0; i < rank; i++) Lengths.Add(br.ReadInt32());
            }
            int count = br.ReadInt32();
            Items = new List<SerializedObject>();
            for (int i = 0; i < count; i++) Items.Add(br.ReadByte() == 1 ? SerializedObject.Load(br, objects) : null);
        }
    }
}
