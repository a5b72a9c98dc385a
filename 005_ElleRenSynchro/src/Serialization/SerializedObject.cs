/*
 * Defines the node tree that ObjectSerializer builds, and its binary form. Save starts a fresh
 * table of written nodes, and Write emits each node once, writing later occurrences as a back
 * reference to its position. Load mirrors this with a list of nodes read so far and picks the node
 * type from the tag byte through Create. Both sides number a node before its contents, in the same
 * pre-order, which keeps positions in agreement. WriteString and ReadString give strings a length
 * prefix, with -1 for null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// An object turned into its id, its type (a name, or a code of the shared type table) and its
    /// indexed fields. Wire form: tag byte 1, then the header: the id, the type code, the type name
    /// when the code is 0, then each field behind its marker byte (0 plain, 1 custom) and an end byte
    /// 255. Subclasses write their own tag, this header, then their data. An object already written
    /// in the same stream is written again as tag 0 and its Int32 position.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedObject
    {
        /// <summary>
        /// Tag 0 is reserved for back references, and Create has no node type for it.
        /// </summary>
        private const byte BackReferenceTag = 0;
        private const byte ObjectTag = 1;
        private const byte ReferenceTag = 5;
        private const byte EndOfFields = 255;

        private List<SerializedObjectProperty> fields = new List<SerializedObjectProperty>();

        [System.Runtime.Serialization.DataMember]
        public string UniqueId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Type { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int TypeCode { get; set; }

        [System.Runtime.Serialization.DataMember]
        public List<SerializedObjectProperty> Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        public SerializedObject()
        {
        }

        public SerializedObject(string type)
        {
            Type = type;
        }

        public SerializedObject(int typeCode)
        {
            TypeCode = typeCode;
        }

        public void Write(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            if (written.TryGetValue(this, out int position))
            {
                sw.Write(BackReferenceTag);
                sw.Write(position);
                return;
            }
            // The position is assigned before the contents are written. The root is 0 and its
            // first nested node is 1, so a field pointing back to the root is written as tag 0 and
            // Int32 0.
            written.Add(this, written.Count);
            // Only the base class writes its tag here; subclasses write theirs at the start of
            // WriteToStream, ahead of the shared header.
            if (GetType() == typeof(SerializedObject)) sw.Write(ObjectTag);
            WriteToStream(sw, written);
        }

        public void Save(BinaryWriter sw)
        {
            Write(sw, new Dictionary<SerializedObject, int>());
        }

        protected virtual void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            WriteString(sw, UniqueId);
            sw.Write(TypeCode);
            if (TypeCode == 0) WriteString(sw, Type);
            // Each property writes its own marker byte. No field count is written, so the end byte
            // 255 is what stops the reader.
            foreach (SerializedObjectProperty field in fields) field.WriteToStream(sw, written);
            sw.Write(EndOfFields);
        }

        protected virtual void ReadFromStream(BinaryReader br, List<SerializedObject> objects)
        {
            UniqueId = ReadString(br);
            TypeCode = br.ReadInt32();
            if (TypeCode == 0) Type = ReadString(br);
            // Marker 1 means a custom string property; any other byte except 255 means a plain
            // one.
            for (byte marker = br.ReadByte(); marker != EndOfFields; marker = br.ReadByte())
            {
                fields.Add(marker == 1 ? SerializedCustomObjectProperty.Load(br, objects) : SerializedObjectProperty.Load(br, objects));
            }
        }

        public static SerializedObject Load(BinaryReader br)
        {
            return Load(br, new List<SerializedObject>());
        }

        /// <summary>
        /// The tag is peeked, not read, for the types whose ReadFromStream skips it themselves.
        /// </summary>
        public static SerializedObject Load(BinaryReader br, List<SerializedObject> objects)
        {
            // Reads through BaseStream so the byte can be pushed back by seeking. A stream that
            // cannot seek fails for any tag other than 0, 1 or 5.
            int tag = br.BaseStream.ReadByte();
            if (tag < 0) throw new EndOfStreamException();
            // The Int32 is an index into objects, which holds nodes in the order they were first
            // read.
            if (tag == BackReferenceTag) return objects[br.ReadInt32()];
            if (tag != ObjectTag && tag != ReferenceTag) br.BaseStream.Seek(-1, SeekOrigin.Current);
            SerializedObject obj = Create(tag);
            // The node is added before its contents are read so that back references inside it can
            // already point at it, matching the order used by Write.
            objects.Add(obj);
            obj.ReadFromStream(br, objects);
            return obj;
        }

        /// <summary>
        /// Tags 1 to 15 map to node types; tag 0 never reaches here, and any other byte throws
        /// InvalidDataException.
        /// </summary>
        private static SerializedObject Create(int tag)
        {
            switch (tag)
            {
                case ObjectTag: return new SerializedObject();
                case 2: return new SerializedObjectData();
                case 3: return new SerializedObjectDictionary();
                case 4: return new SerializedObjectArray();
                case ReferenceTag: return new SerializedObjectReference();
                case 6: return new SerializedObjectString();
                case 7: return new SerializedObjectBool();
                case 8: return new SerializedObjectByte();
                case 9: return new SerializedObjectInt16();
                case 10: return new SerializedObjectInt32();
                case 11: return new SerializedObjectInt64();
                case 12: return new SerializedObjectDecimal();
                case 13: return new SerializedObjectSingle();
                case 14: return new SerializedObjectDouble();
                case 15: return new SerializedObjectDateTime();
                default: throw new InvalidDataException("Unknown object tag " + tag + " in serialized stream.");
            }
        }

        internal static void WriteString(BinaryWriter sw, string value)
        {
            // -1 marks null, distinct from 0 for an empty string. The length counts chars, while
            // the bytes follow the writer's encoding.
            if (value == null) sw.Write(-1);
            else
            {
                sw.Write(value.Length);
                sw.Write(value.ToCharArray());
            }
        }

        internal static string ReadString(BinaryReader br)
        {
            int length = br.ReadInt32();
            if (length < 0) return null;
            StringBuilder sb = new StringBuilder();
            while (sb.Length < length)
            {
                // Chars are read in chunks of at most 8192, so a length of 20000 reads 8192, 8192,
                // then 3616. An empty chunk means the stream ended, and the string read so far is
                // returned.
                char[] chunk = br.ReadChars(Math.Min(length - sb.Length, 8192));
                if (chunk.Length == 0) break;
                sb.Append(chunk);
            }
            return sb.ToString();
        }
    }
}
