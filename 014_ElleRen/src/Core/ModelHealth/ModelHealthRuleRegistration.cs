namespace ElleRen.Core.ModelHealth
{
    /// <summary>
    /// A built-in rule with the evaluation pass (scope) that runs it.
    /// </summary>
    public class ModelHealthRuleRegistration
    {
        public ModelHealthRuleScope Scope { get; set; }

        public IModelHealthRule Rule { get; set; }

        public string Id => Rule.Id;

        public string Name => Rule.Name;

        public ModelHealthCategory Category => Rule.Category;
    }
}
