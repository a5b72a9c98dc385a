namespace ElleRen.Core.ModelHealth
{
    /// <summary>
    /// Project is 0, so it is the default scope. The health sidebars call the two scopes Model
    /// and Diagram.
    /// </summary>
    public enum ModelHealthRuleScope
    {
        Project,
        DiagramReadability,
        Model = Project,
        Diagram = DiagramReadability
    }
}
