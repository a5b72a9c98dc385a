namespace ElleRen.Core.Importing.EntityFramework.Edmx
{
    /// <summary>
    /// A Property element of an entity type in the storage or conceptual model.
    /// </summary>
    public class EdmxProperty
    {
        public string Name { get; set; }

        public string Type { get; set; }

        public bool Nullable { get; set; }

        /// <summary>
        /// 0 when the model gives none.
        /// </summary>
        public int MaxLength { get; set; }

        public StoreGeneratedPattern StoreGeneratedPattern { get; set; }

        public int Precision { get; set; }

        public int Scale { get; set; }

        public string Collation { get; set; }

        public string DefaultValue { get; set; }

        public bool FixedLength { get; set; }

        public bool Unicode { get; set; }

        /// <summary>
        /// The entity type that declares the property.
        /// </summary>
        public EdmxEntityType Owner { get; set; }
    }
}
