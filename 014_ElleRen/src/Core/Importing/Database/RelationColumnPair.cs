namespace ElleRen.Core.Importing.Database
{
    /// <summary>
    /// One column link of a foreign key: the referencing column and the referenced one.
    /// </summary>
    public class RelationColumnPair
    {
        #region Properties

        /// <summary>
        /// Position of the pair in a multi-column key; zero when built with the two-argument
        /// constructor.
        /// </summary>
        int ordinal;
        /// <summary>
        /// Gets the ordinal number of the pair.
        /// </summary>
        public int Ordinal
        {
            get { return ordinal; }
            set { ordinal = value; }
        }

        string foreignKey;
        /// <summary>
        /// Gets the name of the foreign key column.
        /// </summary>
        public string ForeignKey
        {
            get { return foreignKey; }
            set { foreignKey = value; }
        }

        string primaryKey;
        /// <summary>
        /// Gets the name of the primary key column.
        /// </summary>
        public string PrimaryKey
        {
            get { return primaryKey; }
            set { primaryKey = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RelationColumnPair"/> class.
        /// </summary>
        /// <param name="primaryKey">The pair primary key name.</param>
        /// <param name="foreignKey">The pair foreign key name.</param>
        public RelationColumnPair(string primaryKey, string foreignKey)
        {
            this.primaryKey = primaryKey;
            this.foreignKey = foreignKey;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelationColumnPair"/> class.
        /// </summary>
        /// <param name="primaryKey">The pair primary key name.</param>
        /// <param name="foreignKey">The pair foreign key name.</param>
        /// <param name="ordinal">The pair ordinal number.</param>
        public RelationColumnPair(string primaryKey, string foreignKey, int ordinal)
        {
            this.primaryKey = primaryKey;
            this.foreignKey = foreignKey;
            this.ordinal = ordinal;
        }
        #endregion
    }
}
