namespace ElleRen.Core.Importing.EntityFramework.Edmx
{
    /// <summary>
    /// Represents a referential constraint in EDMX
    /// </summary>
    public class EdmxReferentialConstraint
    {
        /// <summary>
        /// Both ends start null and nothing here sets them, so a reader must assign Principal and
        /// Dependent before the constraint is used.
        /// </summary>
        private PropertyRole principal;
        private PropertyRole dependent;

        /// <summary>
        /// Gets or sets the principal property
        /// </summary>
        public PropertyRole Principal
        {
            get { return principal; }
            set { principal = value; }
        }

        /// <summary>
        /// Gets or sets the dependent property
        /// </summary>
        public PropertyRole Dependent
        {
            get { return dependent; }
            set { dependent = value; }
        }
    }
}
