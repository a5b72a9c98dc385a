/*
 * Carries an opaque byte array together with a type name or numeric type code. It writes the array
 * as a presence flag, an Int32 length and the raw bytes. ReadFromStream reads the same layout
 * back, rejects a negative length, and reads large payloads in chunks.
 */
using System.Collections.Generic;
using System.IO;
using System;

namespace ElleRen.Synchro.Serialization
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObjectData : SerializedObject
    {
        private byte[] data;

        [System.Runtime.Serialization.DataMember]
        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }

        public SerializedObjectData()
        {
        }

        public SerializedObjectData(string type, byte[] data)
            : base(type)
        {
            this.data = data;
        }

        public SerializedObjectData(int typeCode, byte[] data)
            : base(typeCode)
        {
            this.data = data;
        }

        /// <summary>
        /// Stores the type by its FullName through the string-typed constructor.
        /// </summary>
        public SerializedObjectData(Type type, byte[] data)
            : this(type.FullName, data)
        {
        }

        protected override void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            sw.Write((byte)2);
            base.WriteToStream(sw, written);

            // Write data
            if (data == null) sw.Write((byte)0);
            else
            {
                // Flag 1 means an Int32 length and that many bytes follow; a null array writes
                // only flag 0 and reads back as null.
                sw.Write((byte)1);
                sw.Write(data.Length);
                sw.Write(data);
            }
        }

        protected override void ReadFromStream(BinaryReader br, List<SerializedObject> objects)
        {
            br.ReadByte();
            base.ReadFromStream(br, objects);

            // Any flag other than 1 stops reading after the base fields and leaves data null.
            if (br.ReadByte() != 1) return;
            // Read data
            int length = br.ReadInt32();
            if (length < 0) throw new InvalidDataException("Negative data length in serialized stream.");
            this.data = ReadBytes(br, length);
        }

        /// <summary>
        /// Reads up to length bytes, in pieces of 81920 when the length is larger; 200000 bytes
        /// arrive as 81920, 81920 and 36160. An empty chunk means the stream has ended, so the
        /// returned array can be shorter than length.
        /// </summary>
        private static byte[] ReadBytes(BinaryReader br, int length)
        {
            const int chunkSize = 81920;
            if (length <= chunkSize) return br.ReadBytes(length);
            using (MemoryStream ms = new MemoryStream())
            {
                int remaining = length;
                while (remaining > 0)
                {
                    byte[] chunk = br.ReadBytes(Math.Min(remaining, chunkSize));
                    if (chunk.Length == 0) break;
                    ms.Write(chunk, 0, chunk.Length);
                    remaining -= chunk.Length;
                }
                return ms.ToArray();
            }
        }
    }
}
