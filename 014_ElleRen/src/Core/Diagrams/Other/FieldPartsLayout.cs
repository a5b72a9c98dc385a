namespace ElleRen.Core.Diagrams.Other
{
    /// <summary>
    /// Determines layout of symbol, name and type of fields in fields items.
    /// </summary>
    public enum FieldPartsLayout
    {
        /// <summary>
        /// Parts flow one after one. Parts start on new lines. Maintains consistent spacing between names and types.
        /// </summary>
        Flow,

        /// <summary>
        /// Parts are divided into separate columns, so names and types can start at the same positions in each line.
        /// This layout can have special sense only when fields are drawn one under one in one cell.
        /// </summary>
        Columns
    }
}
