using System.Collections.Generic;
using GarreTix.Common.Utils;
using System.Linq;
using System.Text;
using ElleRen.Core.Generation.Templates.Settings;
using ElleRen.Core.Generation.TemplateEvaluating;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Generation.Templates
{
    /// <summary>
    /// Generates the output of a template: each of its files is run by the template evaluator for
    /// what its type names (the project, each model, each diagram or each element of the
    /// selection that passes the file's filter) and written to a file named by the file's output
    /// name, or gathered in <see cref="OutputString"/>.
    /// </summary>
    public class TemplateProcessor
    {
        private readonly Template template;
        private readonly Project project;
        private readonly List<IModelElement> modelElements = new List<IModelElement>();
        private readonly List<IConcreteDiagramElement> diagramElements = new List<IConcreteDiagramElement>();
        private readonly StringBuilder output = new StringBuilder();
        /// <summary>
        /// The evaluator of the file run last, whose counters and unique names the next one
        /// takes over.
        /// </summary>
        private TemplateEvaluator previousEvaluator;

        public TemplateProcessor(Template template, Project project, List<IModelElement> elements)
        {
            this.template = template;
            this.project = project;
            modelElements.AddRange(elements);
        }

        public TemplateProcessor(Template template, Project project, List<IConcreteDiagramElement> elements)
        {
            this.template = template;
            this.project = project;
            diagramElements.AddRange(elements);
            modelElements.AddRange(elements.Select(x => x.ModelElement).Where(x => x != null).Distinct());
        }

        /// <summary>
        /// Writes the files into <paramref name="outputPath"/>.
        /// </summary>
        public TemplateProcessor(Template template, GarreTixPath outputPath, Project project, List<IConcreteDiagramElement> elements)
            : this(template, project, elements)
        {
            OutputDirectory = outputPath;
            WriteToString = false;
        }

        /// <summary>
        /// Element files are run for the diagram elements of the selection, not for their model
        /// elements.
        /// </summary>
        public bool PreferDiagramElements { get; set; }

        /// <summary>
        /// The model that model files are run for; null runs them for each model of the selection.
        /// </summary>
        public Folder Folder { get; set; }

        /// <summary>
        /// The diagram that diagram files are run for; null runs them for each diagram of the
        /// selection.
        /// </summary>
        public Diagram Diagram { get; set; }

        public List<TemplateSetting> TemplateSettings { get; set; } = new List<TemplateSetting>();

        public Encoding OutputEncoding { get; set; } = new UTF8Encoding(false);

        /// <summary>
        /// Files of elements go into a folder for each model that holds them.
        /// </summary>
        public bool CreateSubDirectoriesForPackages { get; set; }

        /// <summary>
        /// The element files of one diagram go into one file, named by the diagram.
        /// </summary>
        public bool OneFilePerDiagram { get; set; }

        /// <summary>
        /// Texts that the templates name as Imports.
        /// </summary>
        public List<string> Imports { get; set; } = new List<string>();

        /// <summary>
        /// The output is gathered in <see cref="OutputString"/> instead of written to files.
        /// </summary>
        public bool WriteToString { get; set; } = true;

        public GarreTixPath OutputDirectory { get; set; }

        public string OutputString => output.ToString();

        public List<TemplateEvaluationException> EvaluationExceptions { get; } = new List<TemplateEvaluationException>();

        /// <summary>
        /// Runs every file of the template for the selection.
        /// </summary>
        public void Process()
        {
            foreach (TemplateFileItem item in template.Files)
            {
                switch (item.Type)
                {
                    case TemplateFileType.Project:
                    case TemplateFileType.EntryPoint:
                        Run(item, project, item.GetOutputNameFor(project));
                        break;
                    case TemplateFileType.Model:
                        foreach (Folder folder in GetFolders())
                            Run(item, folder, item.GetOutputNameFor(folder));
                        break;
                    case TemplateFileType.Diagram:
                        foreach (Diagram diagram in GetDiagrams())
                            Run(item, diagram, item.GetOutputNameFor(diagram));
                        break;
                    case TemplateFileType.Element:
                        ProcessElements(item);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the project's files and the entry point, the page the output opens with.
        /// </summary>
        public void ProcessProject()
        {
            foreach (TemplateFileItem item in template.Files.Where(x => x.Type is TemplateFileType.Project or TemplateFileType.EntryPoint))
                Run(item, project, item.GetOutputNameFor(project));
        }

        public void ProcessModel(Folder folder)
        {
            foreach (TemplateFileItem item in template.Files.Where(x => x.Type == TemplateFileType.Model))
                Run(item, folder, item.GetOutputNameFor(folder));
        }

        public void ProcessDiagram(Diagram diagram)
        {
            foreach (TemplateFileItem item in template.Files.Where(x => x.Type == TemplateFileType.Diagram))
                Run(item, diagram, item.GetOutputNameFor(diagram));
        }

        public void ProcessElement(IConcreteDiagramElement element)
        {
            foreach (TemplateFileItem item in template.Files.Where(x => x.Type == TemplateFileType.Element && (x.Filter == null || x.Filter.Matches(element))))
                Run(item, element, item.GetOutputNameFor(element));
        }

        private void ProcessElements(TemplateFileItem item)
        {
            if (OneFilePerDiagram)
            {
                foreach (IGrouping<Diagram, IConcreteDiagramElement> group in diagramElements.Where(x => x.ParentDiagram != null && (item.Filter == null || item.Filter.Matches(x))).GroupBy(x => x.ParentDiagram))
                {
                    string text = string.Concat(group.Select(x => Evaluate(item, x)));
                    Write(item.GetOutputNameFor(group.Key), text, null);
                }
                return;
            }
            if (PreferDiagramElements)
            {
                foreach (IConcreteDiagramElement element in diagramElements.Where(x => item.Filter == null || item.Filter.Matches(x)))
                    Run(item, element, item.GetOutputNameFor(element), element.ModelElement?.Owner as IModelElement);
                return;
            }
            foreach (IModelElement element in modelElements.Where(x => item.Filter == null || item.Filter.Matches(x)))
                Run(item, element, item.GetOutputNameFor(element), element.Owner);
        }

        private IEnumerable<Folder> GetFolders()
        {
            if (Folder != null)
                return new[] { Folder };
            return modelElements.Select(x => x.Repository as Folder).Where(x => x != null).Distinct();
        }

        private IEnumerable<Diagram> GetDiagrams()
        {
            if (Diagram != null)
                return new[] { Diagram };
            return diagramElements.Select(x => x.ParentDiagram).Where(x => x != null).Distinct();
        }

        private void Run(TemplateFileItem item, object context, string outputName, IModelElement package = null)
        {
            string text = Evaluate(item, context);
            if (text != null)
                Write(outputName, text, package);
        }

        /// <summary>
        /// The text the file writes for the context; null when it failed, the failure kept in
        /// <see cref="EvaluationExceptions"/>.
        /// </summary>
        private string Evaluate(TemplateFileItem item, object context)
        {
            try
            {
                GarreTixPath templateFolder = GarreTixPath.GetDirectory(template.FileName);
                GarreTixPath fileName = GarreTixPath.Combine(templateFolder, item.Name);
                if (!ApplicationProfile.Default.FileExists(fileName))
                    throw new MissingTemplateFileException(item.Name);
                TemplateFile file = TemplateFile.LoadFromFile(fileName);

                Evaluator evaluator = new Evaluator(project, template.Language)
                {
                    TemplateSettings = TemplateSettings,
                    FileSettings = item.Settings,
                };
                if (previousEvaluator != null)
                {
                    evaluator.SetNumberCounterReservedNumbers(previousEvaluator);
                    evaluator.SetUniqueNames(previousEvaluator);
                }
                previousEvaluator = evaluator;
                evaluator.SetVariable("Imports", Imports);
                if (Folder != null)
                    evaluator.SetVariable("Model", Folder);
                if (Diagram != null)
                    evaluator.SetVariable("Diagram", Diagram);
                return evaluator.Evaluate(file.Parts, context);
            }
            catch (TemplateEvaluationException exception)
            {
                EvaluationExceptions.Add(exception);
                return null;
            }
        }

        private void Write(string outputName, string text, IModelElement package)
        {
            if (WriteToString || OutputDirectory == null)
            {
                output.Append(text);
                return;
            }
            GarreTixPath directory = OutputDirectory;
            if (CreateSubDirectoriesForPackages && package != null)
            {
                foreach (IModelElement owner in GetOwners(package).Reverse())
                    directory = GarreTixPath.Combine(directory, IOUtils.GetCorrectFileName(owner.Name));
            }
            byte[] bytes = OutputEncoding.GetPreamble().Concat(OutputEncoding.GetBytes(text)).ToArray();
            ApplicationProfile.Default.SaveByteFile(GarreTixPath.Combine(directory, outputName), bytes);
        }

        private static IEnumerable<IModelElement> GetOwners(IModelElement element)
        {
            for (IModelElement owner = element; owner != null; owner = owner.Owner)
                yield return owner;
        }

        /// <summary>
        /// The evaluator of the processor's files.
        /// </summary>
        private sealed class Evaluator : TemplateEvaluator
        {
            public Evaluator(Project project, string language)
                : base(project, language)
            {
            }
        }
    }
}
