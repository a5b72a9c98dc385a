namespace ElleRen.Projecting.Searching {
    /// <summary>
    /// Search Place
    /// </summary>
    internal enum SearchPlace {
        /// <summary>
        /// Ordered from the widest scope to the narrowest.
        /// </summary>
        CurrentProject = 0,
        CurrentModel,
        CurrentDiagram
    }
}
