using System.Collections.Generic;

namespace ElleRen.Core.Generation.TemplateEvaluating.Commands
{
    /// <summary>
    /// The template commands that one type answers (the word before the dot); a null type holds
    /// the commands written without a prefix, "%" those of the template itself.
    /// </summary>
    public class TemplateCommandGroup
    {
        public string Type { get; }

        public List<TemplateCommand> Commands { get; } = new List<TemplateCommand>();

        public TemplateCommandGroup(string type)
        {
            Type = type;
        }
    }
}
