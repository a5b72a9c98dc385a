namespace ElleRen.Core.Importing.EntityFramework.Edmx
{
    /// <summary>
    /// Represents Edmx runtime information
    /// </summary>
    public class EdmxRuntime
    {
        /// <summary>
        /// Null until assigned; only the storage models are held here, so other runtime sections
        /// read from the file are not kept.
        /// </summary>
        private EdmxSchema storageModels;

        /// <summary>
        /// Gets or sets the storage models
        /// </summary>
        public EdmxSchema StorageModels
        {
            get { return storageModels; }
            set { storageModels = value; }
        }
    }
}
