/*
 * Wraps a string for binary round-tripping. It writes a tag byte and the base fields, then a
 * presence flag, a char count and the chars in the writer's encoding. ReadFromStream mirrors this,
 * rejects negative counts and reads long strings in chunks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ElleRen.Synchro.Serialization
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObjectString : SerializedObject, ISerializedPrimitiveObject
    {
        private string data;

        [System.Runtime.Serialization.DataMember]
        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        public SerializedObjectString()
        {
        }

        public SerializedObjectString(string data)
        {
            this.data = data;
        }

        protected override void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            sw.Write((byte)6);
            base.WriteToStream(sw, written);

            // Write data
            if (data == null) sw.Write((byte)0);
            else
            {
                sw.Write((byte)1);
                // The prefix is the char count, not the byte count, so "héllo" writes 5 even
                // though its encoded bytes can number more.
                sw.Write(data.Length);
                sw.Write(data.ToCharArray());
            }
        }

        protected override void ReadFromStream(BinaryReader br, List<SerializedObject> objects)
        {
            br.ReadByte();
            base.ReadFromStream(br, objects);
            // Any flag other than 1 leaves data null, so null strings round-trip as null rather
            // than as empty.
            if (br.ReadByte() != 1) return;
            // Read data
            int length = br.ReadInt32();
            // A negative count throws rather than being treated as null; only the flag byte marks
            // a null string.
            if (length < 0) throw new InvalidDataException("Negative string length in serialized stream.");
            this.data = ReadString(br, length);
        }

        /// <summary>
        /// Reads up to length chars, in pieces of 8192 when the length is larger; 10000 chars
        /// arrive as 8192 then 1808. It stops early if a read returns nothing, so a truncated
        /// stream gives a shorter string.
        /// </summary>
        private static string ReadString(BinaryReader br, int length)
        {
            const int chunkSize = 8192;
            if (length <= chunkSize) return new string(br.ReadChars(length));
            StringBuilder sb = new StringBuilder();
            int remaining = length;
            while (remaining > 0)
            {
                char[] chunk = br.ReadChars(Math.Min(remaining, chunkSize));
                if (chunk.Length == 0) break;
                sb.Append(chunk);
                remaining -= chunk.Length;
            }
            return sb.ToString();
        }

        public object GetData()
        {
            return this.data;
        }
    }
}
