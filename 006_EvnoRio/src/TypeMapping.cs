namespace EvnoRio
{
    using System.Collections.Generic;

    /// <summary>
    /// Type mapping class
    /// </summary>
    public class TypeMapping
    {
        private object myLock = new object();
        private int nextCode = 1;
        private List<NameMap> typeMappings = new List<NameMap>();
        private Dictionary<int, string> codeToTypeNames = new Dictionary<int, string>();
        private Dictionary<string, int> typeNameToCodes = new Dictionary<string, int>();

        /// <summary>
        /// Gets the code to type name dictionary.
        /// </summary>
        /// <value>The code to type names.</value>
        public Dictionary<int, string> CodeToTypeNames
        {
            get
            {
                return this.codeToTypeNames;
            }
        }

        /// <summary>
        /// Gets the type name to code dictionary.
        /// </summary>
        /// <value>Type name to code.</value>
        public Dictionary<string, int> TypeNameToCodes
        {
            get
            {
                return this.typeNameToCodes;
            }
        }

        /// <summary>
        /// Adds the type.
        /// </summary>
        /// <param name="typeName">Name of the type.</param>
        /// <returns>Next code</returns>
        public int AddType(string typeName)
        {
            lock (this.myLock)
            {
                this.typeMappings.Add(new NameMap(typeName, this.nextCode));
                this.CodeToTypeNames.Add(this.nextCode, typeName);
                this.typeNameToCodes.Add(typeName, this.nextCode);
                this.nextCode++;
                return this.nextCode;
            }
        }

        /// <summary>
        /// Converts to array.
        /// </summary>
        /// <returns>Type mapping</returns>
        public NameMap[] ToArray()
        {
            return this.typeMappings.ToArray();
        }
    }
}
