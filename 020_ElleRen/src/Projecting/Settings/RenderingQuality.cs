namespace ElleRen.Projecting.Settings {
    /// <summary>
    /// Rendering Quality
    /// </summary>
    public enum RenderingQuality {
        /// <summary>
        /// Draft is zero and so is the default value.
        /// </summary>
        Draft = 0,
        Normal,
        Best
    }
}
