using System.Collections.Generic;

namespace ElleRen.Core.Importing.Database
{
    /// <summary>
    /// Table referenced by a foreign key, with the column pairs that link the two tables.
    /// </summary>
    public class RelatedTable
    {
        #region Properties

        string name;
        /// <summary>
        /// Gets or sets the name of the table.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets column pairs of the relation.
        /// </summary>
        public List<RelationColumnPair> Pairs
        {
            get { return pairs; }
        }
        private List<RelationColumnPair> pairs = new List<RelationColumnPair>();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RelatedTable"/> class.
        /// </summary>
        /// <param name="name">The name of the table.</param>
        public RelatedTable(string name) {
            this.name = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelatedTable"/> class.
        /// </summary>
        /// <param name="name">The name of the table.</param>
        /// <param name="pairs">The pairs of the relation.</param>
        public RelatedTable(string name, List<RelationColumnPair> pairs) {
            this.name = name;
            // Copies the list so later changes to the caller's list do not alter this relation.
            this.pairs = new List<RelationColumnPair>(pairs);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelatedTable"/> class.
        /// </summary>
        /// <param name="name">The name of the table.</param>
        /// <param name="pair">The pair of the relation.</param>
        public RelatedTable(string name, RelationColumnPair pair)
        {
            this.name = name;

            // Replaces the default empty list with one holding just the given pair.
            pairs = new List<RelationColumnPair>();
            pairs.Add(pair);
        }

        #endregion
    }
}
