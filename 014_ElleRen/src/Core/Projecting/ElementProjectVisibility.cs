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
        /// <summary>The visibility of elements that a drop creates: the default one, Project.</summary>
        Visible = Project
    }
}
