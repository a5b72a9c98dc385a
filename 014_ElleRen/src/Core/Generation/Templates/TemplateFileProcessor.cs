using ElleRen.Core.Generation.TemplateEvaluating;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Generation.Templates
{
    /// <summary>
    /// Runs one template file, as the template editor's preview does: the file's parts are
    /// evaluated with its settings for one context (an element, a diagram element, a diagram or the
    /// project) of a project, and the text they write is returned.
    /// </summary>
    public class TemplateFileProcessor
    {
        private readonly TemplateFile file;

        public TemplateFileProcessor(TemplateFile file)
        {
            this.file = file;
        }

        public string Process(Project project, object context)
        {
            Evaluator evaluator = new Evaluator(project) { FileSettings = file.Settings };
            return evaluator.Evaluate(file.Parts, context);
        }

        private sealed class Evaluator : TemplateEvaluator
        {
            public Evaluator(Project project)
                : base(project, null)
            {
            }
        }
    }
}
