using System;
using System.Collections.Generic;
using System.IO;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// A field written by the ICustomSerializationWriter that its CustomSerialization attribute names.
    /// Wire form: a 1 marker byte, an Int16 index, then the string payload.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SerializedCustomObjectProperty : SerializedObjectProperty
    {
        [System.Runtime.Serialization.DataMember]
        public new string Data { get; set; }

        public SerializedCustomObjectProperty()
        {
        }

        public SerializedCustomObjectProperty(short index, string data)
        {
            Index = index;
            Data = data;
        }

        public override void WriteToStream(BinaryWriter sw, Dictionary<SerializedObject, int> written)
        {
            sw.Write((byte)1);
            sw.Write(Index);
            SerializedObject.WriteString(sw, Data);
        }

        public static new SerializedCustomObjectProperty Load(BinaryReader br, List<SerializedObject> objects)
        {
            short index = br.ReadInt16();
            return new SerializedCustomObjectProperty(index, SerializedObject.ReadString(br));
        }
    }
}
