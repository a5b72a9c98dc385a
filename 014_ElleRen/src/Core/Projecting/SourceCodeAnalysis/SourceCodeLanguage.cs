using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.SourceCodeParsing.Definitions;

namespace ElleRen.Core.Projecting.SourceCodeAnalysis
{
    /// <summary>
    /// A language that source code is read in: its parser definition and the file patterns and
    /// dialog filters of its source and project files. A language without a definition ("Auto")
    /// lets the reader try every language.
    /// </summary>
    public class SourceCodeLanguage
    {
        public string Name { get; set; }

        /// <summary>The id that GetLanguageById looks for: the definition's name.</summary>
        public string Id => Definition?.Name;

        public SourceCodeLanguageDefinition Definition { get; set; }

        /// <summary>
        /// The grammar of method bodies (statements, calls), read by the reverse engineering of
        /// sequence messages; null where the language holds none, as every language here does.
        /// </summary>
        public SourceCodeLanguageDefinition MethodStatementsDefinition { get; set; }

        /// <summary>Patterns of the source files, joined by ';' ("*.cpp;*.h").</summary>
        public string FilesPattern { get; set; }

        /// <summary>The open-file dialog filter of the source files.</summary>
        public string FilesFilter { get; set; }

        /// <summary>The open-file dialog filter of the project files; null where the language has none.</summary>
        public string ProjectFilter { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The languages whose parser definitions the program holds.
    /// </summary>
    public class SourceCodeLanguages
    {
        public static SourceCodeLanguages Default { get; } = new SourceCodeLanguages();

        public List<SourceCodeLanguage> Items { get; } = new List<SourceCodeLanguage>
        {
            Language("C#", new CSharpDefinition(), "*.cs", "C# projects (*.csproj)|*.csproj"),
            Language("C++", new CppDefinition(), "*.cpp;*.cc;*.cxx;*.h;*.hpp", null),
            Language("Dart", new DartDefinition(), "*.dart", null),
            Language("Python", new PythonDefinition(), "*.py", null),
            Language("TypeScript", new TypeScriptDefinition(), "*.ts;*.tsx", null),
            Language("Visual Basic", new VisualBasicDefinition(), "*.vb", "Visual Basic projects (*.vbproj)|*.vbproj"),
        };

        /// <summary>
        /// The id is the definition's name, which reverse engineered elements keep in their
        /// "SourceCodeLanguage" tagged value; null for an unknown id.
        /// </summary>
        public SourceCodeLanguage GetLanguageById(string id)
        {
            return Items.FirstOrDefault(x => x.Definition?.Name == id);
        }

        private static SourceCodeLanguage Language(string name, SourceCodeLanguageDefinition definition, string pattern, string projectFilter)
        {
            return new SourceCodeLanguage
            {
                Name = name,
                Definition = definition,
                FilesPattern = pattern,
                FilesFilter = name + " files (" + pattern + ")|" + pattern,
                ProjectFilter = projectFilter,
            };
        }
    }
}
