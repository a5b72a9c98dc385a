/*
 * Writes and reads only the identity of an object: its unique id, type code and, when the code is
 * 0, a type name. It has no payload. Unlike the other subclasses here, it calls neither base
 * method, and ReadFromStream reads no tag byte, so reading starts directly at the id length.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ElleRen.Synchro.Serialization
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObjectReference : SerializedObject
    {
        protected override void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            sw.Write((byte)5);
            // A length of -1 marks a null id. Otherwise the length counts chars, not bytes,
            // because ReadChars reads back that many decoded chars.
            if (UniqueId == null) sw.Write(-1);
            else
            {
                sw.Write(UniqueId.Length);
                sw.Write(UniqueId.ToCharArray());
            }
            sw.Write(TypeCode);
            // The type name is written only when TypeCode is 0; any nonzero code stands alone, and
            // ReadFromStream applies the same check.
            if (TypeCode == 0)
            {
                if (Type == null) sw.Write(-1);
                else
                {
                    sw.Write(Type.Length);
                    sw.Write(Type.ToCharArray());
                }
            }
        }

        protected override void ReadFromStream(BinaryReader br, List<SerializedObject> objects)
        {
            int length = br.ReadInt32();
            // A negative length leaves UniqueId unset instead of throwing, which matches the -1
            // written for null.
            if (length >= 0) UniqueId = ReadString(br, length);
            TypeCode = br.ReadInt32();
            if (TypeCode == 0)
            {
                length = br.ReadInt32();
                if (length >= 0) Type = ReadString(br, length);
            }
        }

        /// <summary>
        /// Reads up to length chars, in pieces of 8192 when the length is larger; 20000 chars
        /// arrive as 8192, 8192 and 3616. An empty chunk means the stream has ended, so the string
        /// can come back short.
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
    }
}
