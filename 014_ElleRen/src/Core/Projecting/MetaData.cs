using System;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// What is known of a project item beside its content: when it was made and last changed,
    /// by whom, and a description (ChangeMetaDataCommand swaps it as a whole).
    /// </summary>
    public class MetaData
    {
        public DateTime CreationDate { get; set; } = DateTime.Now;
        public DateTime LastChangeDate { get; set; } = DateTime.Now;
        public string AuthorsString { get; set; }
        public string Description { get; set; }
        /// <summary>The version that the item's description names ("1.0", say).</summary>
        public string Version { get; set; }
    }
}
