using System.Collections.Generic;

namespace ElleRen.Generating.ObjectStructureGenerating
{
    /// <summary>
    /// Represents the structure of a UML model for generation into source code..
    /// </summary>
    public class ObjectStructure
    {
        #region fields

        private List<Package> packages = new List<Package>();

        #endregion fields
        
        #region properties

        /// <summary>
        /// Packages in the order the generators walk them; the setter is private, so callers fill
        /// the list in place rather than replacing it.
        /// </summary>
        public List<Package> Packages
        {
            get { return this.packages; }
            private set { this.packages = value; }
        }

        #endregion properties

        public ObjectStructure()
        {
        }
    }
}
