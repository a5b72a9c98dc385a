namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// Project is 0, so it is the default visibility.
    /// </summary>
    public enum ElementProjectVisibility
    {
        Project,
        Model,
        Diagram,
        /// <summary>The visibility that generated relationships take: the default one, Project.</summary>
        Normal = Project,
        // the names the element tools, the drop and the database sidebar use
        Visible = Project,
        Repository = Model,
        Database = Diagram,
        ThisDiagram = Diagram
    }
}
