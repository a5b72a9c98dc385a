namespace ElleRen.Core.Generation.TemplateEvaluating.Commands
{
    /// <summary>
    /// One parameter of a template command: its name and its type, one of <see cref="BuiltInTypes"/>.
    /// </summary>
    public class TemplateCommandParameter
    {
        public string Name { get; }

        public string Type { get; }

        public TemplateCommandParameter(string name, string type)
        {
            Name = name;
            Type = type;
        }
    }
}
