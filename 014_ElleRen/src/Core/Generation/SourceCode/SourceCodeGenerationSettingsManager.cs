/*
 * Keeps the template settings chosen for each language and template pair in a dictionary and
 * mirrors it in one XML file. The constructor reads the file at once. Each AddTemplateSettings
 * call replaces one pair's list and rewrites the whole file, while GetTemplateSettings only reads
 * the dictionary. SourceCodeTemplateIdentifier is the dictionary key, comparing both ids by value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.Generation.TemplateEvaluating;

namespace ElleRen.Core.Generation.SourceCode
{
    /// <summary>
    /// A source-code template of a language: the pair that template settings are kept for.
    /// </summary>
    public sealed class SourceCodeTemplateIdentifier : IEquatable<SourceCodeTemplateIdentifier>
    {
        public SourceCodeTemplateIdentifier(string languageId, string templateId)
        {
            // Null ids become empty, so a null id and an empty id name the same template.
            LanguageId = languageId ?? "";
            TemplateId = templateId ?? "";
        }

        public string LanguageId { get; }

        public string TemplateId { get; }

        public bool Equals(SourceCodeTemplateIdentifier other)
        {
            return other != null && other.LanguageId == LanguageId && other.TemplateId == TemplateId;
        }

        public override bool Equals(object obj) => Equals(obj as SourceCodeTemplateIdentifier);

        /// <summary>
        /// The newline between the ids keeps pairs such as (ab, c) and (a, bc) from hashing the
        /// same joined string.
        /// </summary>
        public override int GetHashCode() => (LanguageId + "\n" + TemplateId).GetHashCode();
    }

    /// <summary>
    /// The settings the user chose for each template of each language, kept between sessions in
    /// the environment folder (beside the tool settings).
    /// </summary>
    public class SourceCodeGenerationSettingsManager
    {
        private static SourceCodeGenerationSettingsManager instance;
        private readonly Dictionary<SourceCodeTemplateIdentifier, List<TemplateSetting>> settings = new Dictionary<SourceCodeTemplateIdentifier, List<TemplateSetting>>();
        private readonly string fileName;

        public static SourceCodeGenerationSettingsManager Instance
        {
            // The shared instance is made on first use and reads SourceCodeGenerationSettings.xml
            // from the folder of the tool settings file.
            get { return instance ??= new SourceCodeGenerationSettingsManager(Path.Combine(Path.GetDirectoryName(ApplicationPaths.Instance.ToolSettingsFileName), "SourceCodeGenerationSettings.xml")); }
        }

        public SourceCodeGenerationSettingsManager(string fileName)
        {
            this.fileName = fileName;
            Load();
        }

        /// <summary>The settings kept for the template; an empty list when none are.</summary>
        public List<TemplateSetting> GetTemplateSettings(string languageId, string templateId)
        {
            // A kept list is returned itself, so changes to it alter the kept settings but reach
            // the file only with the next save; a missing pair gives a new list that is not kept.
            return settings.TryGetValue(new SourceCodeTemplateIdentifier(languageId, templateId), out var result) ? result : new List<TemplateSetting>();
        }

        /// <summary>Keeps (replaces) the settings of the template and saves them all.</summary>
        public void AddTemplateSettings(SourceCodeTemplateIdentifier identifier, List<TemplateSetting> templateSettings)
        {
            // The list is copied, so later changes to the caller's list do not reach the kept
            // settings; null keeps an empty list.
            settings[identifier] = new List<TemplateSetting>(templateSettings ?? new List<TemplateSetting>());
            Save();
        }

        private void Load()
        {
            if (fileName == null || !File.Exists(fileName))
                return;
            XElement root = XDocument.Load(fileName).Root;
            // A file without a root gives no settings; a pair that appears twice keeps its last
            // template element.
            foreach (XElement template in root?.Elements("template") ?? Enumerable.Empty<XElement>())
            {
                var identifier = new SourceCodeTemplateIdentifier((string)template.Attribute("language"), (string)template.Attribute("id"));
                // A type that is missing or is not a TemplateSettingType name falls back to Text.
                settings[identifier] = template.Elements("setting").Select(x => new TemplateSetting((string)x.Attribute("name"),
                    Enum.TryParse((string)x.Attribute("type"), out TemplateSettingType type) ? type : TemplateSettingType.Text, (string)x.Attribute("value"))).ToList();
            }
        }

        private void Save()
        {
            if (fileName == null)
                return;
            // The folder is created first, so saving works when it does not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            // The type is written as the enum name, which Load parses back; null names and values
            // are written as empty strings.
            new XDocument(new XElement("source-code-generation-settings",
                settings.Select(pair => new XElement("template", new XAttribute("language", pair.Key.LanguageId), new XAttribute("id", pair.Key.TemplateId),
                    pair.Value.Select(x => new XElement("setting", new XAttribute("name", x.Name ?? ""), new XAttribute("type", x.Type), new XAttribute("value", x.Value ?? ""))))))).Save(fileName);
        }
    }
}
