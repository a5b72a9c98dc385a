using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Generation.Templates;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Generation.SourceCode
{
    /// <summary>
    /// A language that source code is generated in; its folder of templates is named by its Id and
    /// holds its definition in Language.xml.
    /// </summary>
    public class CodeLanguage
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public void Save(string fileName)
        {
            new XDocument(new XElement("language",
                new XAttribute("id", Id ?? ""),
                new XAttribute("name", Name ?? ""),
                new XElement("description", Description ?? ""))).Save(fileName);
        }

        /// <summary>Reads Language.xml of the folder; a folder without one is a language named by the folder.</summary>
        public static CodeLanguage Load(string languageFolder)
        {
            string id = Path.GetFileName(languageFolder);
            string file = Path.Combine(languageFolder, "Language.xml");
            if (!File.Exists(file)) return new CodeLanguage { Id = id, Name = id };
            XElement root = XDocument.Load(file).Root;
            return new CodeLanguage
            {
                Id = XmlUtils.GetValue(root.Attribute("id")) ?? id,
                Name = XmlUtils.GetValue(root.Attribute("name")) ?? id,
                Description = XmlUtils.GetValue(root.Element("description"))
            };
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>A template of a language as the template lists show it, read from its Main.simt.</summary>
    public class SourceCodeTemplate
    {
        public string Id { get; set; }

        public string ID
        {
            get { return Id; }
            set { Id = value; }
        }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>The Id of its language.</summary>
        public string Language { get; set; }

        /// <summary>The template's Main.simt.</summary>
        public GarreTixPath Path { get; set; }

        /// <summary>A template that the application installs (it stands among the built-in templates too).</summary>
        public bool IsSystem { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The source-code languages and their templates in the user's templates folder
    /// (CodeTemplatesPath/language/template/Main.simt), read once and again on Update.
    /// </summary>
    public static class SourceCodeTemplates
    {
        private static List<CodeLanguage> languages;
        private static Dictionary<string, List<SourceCodeTemplate>> templates;

        public static List<CodeLanguage> Languages
        {
            get { Load(); return languages; }
        }

        /// <summary>The templates of each language, by the language's Id.</summary>
        public static Dictionary<string, List<SourceCodeTemplate>> Templates
        {
            get { Load(); return templates; }
        }

        /// <summary>Reads the templates folder unless it was read before.</summary>
        public static void Load()
        {
            if (languages == null) Update();
        }

        /// <summary>Reads the templates folder again.</summary>
        public static void Update()
        {
            var newLanguages = new List<CodeLanguage>();
            var newTemplates = new Dictionary<string, List<SourceCodeTemplate>>();
            string root = ApplicationPaths.Instance.CodeTemplatesPath;
            string systemRoot = ApplicationPaths.Instance.SystemCodeTemplatesPath;
            if (!string.IsNullOrEmpty(root) && Directory.Exists(root))
            {
                foreach (string languageFolder in Directory.GetDirectories(root).OrderBy(x => x))
                {
                    CodeLanguage language = CodeLanguage.Load(languageFolder);
                    newLanguages.Add(language);
                    var list = new List<SourceCodeTemplate>();
                    foreach (string templateFolder in Directory.GetDirectories(languageFolder).OrderBy(x => x))
                    {
                        string main = Path.Combine(templateFolder, "Main.simt");
                        if (!File.Exists(main)) continue;
                        Template meta = Template.LoadMetaInfo(new GarreTixPath(PathKind.LocalComputer, main));
                        string id = meta?.Id ?? Path.GetFileName(templateFolder);
                        list.Add(new SourceCodeTemplate
                        {
                            Id = id,
                            Name = meta?.Name ?? id,
                            Description = meta?.Description,
                            Language = language.Id,
                            Path = new GarreTixPath(PathKind.LocalComputer, main),
                            IsSystem = !string.IsNullOrEmpty(systemRoot) && File.Exists(Path.Combine(systemRoot, Path.GetFileName(languageFolder), Path.GetFileName(templateFolder), "Main.simt"))
                        });
                    }
                    newTemplates[language.Id] = list;
                }
            }
            languages = newLanguages;
            templates = newTemplates;
        }

        /// <summary>The Main.simt of the language's template of the id, whether or not it exists.</summary>
        public static GarreTixPath GetTemplatePath(string languageId, string templateId)
        {
            SourceCodeTemplate template = Templates.TryGetValue(languageId, out var list) ? list.FirstOrDefault(x => x.Id == templateId) : null;
            return template?.Path ?? new GarreTixPath(PathKind.LocalComputer, Path.Combine(ApplicationPaths.Instance.CodeTemplatesPath, languageId, templateId, "Main.simt"));
        }
    }
}
