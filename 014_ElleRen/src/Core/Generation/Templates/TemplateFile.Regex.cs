using System.Reflection;
using System.Text.RegularExpressions;

namespace ElleRen.Core.Generation.Templates
{
    public partial class TemplateFile
    {
        private static Regex templateTagRegex;

        // net48 has no regex source generator: the regex is built once from the method's attribute
        private static partial Regex TemplateTagRegex()
        {
            return templateTagRegex ??= typeof(TemplateFile).GetMethod(nameof(TemplateTagRegex), BindingFlags.NonPublic | BindingFlags.Static)
                .GetCustomAttribute<GeneratedRegexAttribute>().CreateRegex();
        }
    }
}

namespace System.Text.RegularExpressions
{
    /// <summary>
    /// The pattern and options of a regex that .NET 7 generates at build time; on net48 the regex
    /// is built from them at run time (CreateRegex).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    internal sealed class GeneratedRegexAttribute : Attribute
    {
        public string Pattern { get; }

        public RegexOptions Options { get; }

        public GeneratedRegexAttribute(string pattern, RegexOptions options = RegexOptions.None)
        {
            Pattern = pattern;
            Options = options;
        }

        public Regex CreateRegex()
        {
            return new Regex(Pattern, Options);
        }
    }
}
