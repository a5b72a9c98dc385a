using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ElleRen.Utils {
    /// <summary>
    /// object utilities
    /// </summary>
    public static class ObjectUtils {
        /// <summary>
        /// Clone given object
        /// </summary>
        /// <param name="obj">object to clone</param>
        /// <returns>cloned object</returns>
        public static object CloneObject(object obj) {
            // write object to stream
            var stream = new MemoryStream();
            // Deep copy by binary serialization: the object and everything it references must be
            // serializable, or Serialize throws.
            var formatter = new BinaryFormatter();
            formatter.Serialize(stream, obj);

            // read it back
            stream.Position = 0;
            // The stream is rewound to the start before reading, otherwise Deserialize would read
            // from its end.
            var newObj = formatter.Deserialize(stream);

            stream.Close();

            return newObj;
        }
    }
}
