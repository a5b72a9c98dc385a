namespace ElleRen.Core.ModelHealth
{
    /// <summary>
    /// Project is 0, so it is the default scope.
    /// </summary>
    public enum ModelHealthRuleScope
    {
        Project,
        DiagramReadability
    }
}
