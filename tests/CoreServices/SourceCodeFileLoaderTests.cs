/*
 * Checks that SourceCodeFileLoader, given an SDK-style project file, lists the source files the
 * project compiles. These are files found under the project folder, minus any that a Compile
 * Remove item excludes and any under bin or obj, and limited to the language's files.
 */
using ElleRen.Core.AnalyticalTools.SourceCodeAnalysis;
using ElleRen.Core.Projecting.SourceCodeAnalysis;
using Xunit;

namespace Tests.CoreServices
{
    public class SourceCodeFileLoaderTests
    {
        [Fact]
        public void ListsTheSourceFilesThatAnSdkProjectCompiles()
        {
            string folder = Path.Combine(Path.GetTempPath(), "elleren-" + Guid.NewGuid().ToString("N"));
            // Each path covers one rule: a top-level and a nested file that are kept, a file
            // removed by the project, generated files under bin and obj, and a non-C# file.
            foreach (var file in new[] { "A.cs", "Sub/B.cs", "Old.cs", "bin/Gen.cs", "obj/Gen.cs", "Notes.txt" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, file)));
                File.WriteAllText(Path.Combine(folder, file), "class X { }");
            }
            string project = Path.Combine(folder, "Shop.csproj");
            File.WriteAllText(project, "<Project Sdk=\"Microsoft.NET.Sdk\"><ItemGroup><Compile Remove=\"Old.cs\" /></ItemGroup></Project>");
            try
            {
                var language = SourceCodeLanguages.Default.GetLanguageById("CSharp");

                var files = new SourceCodeFileLoader(language).LoadFilesFromProjectFile(project);

                // Paths are made relative to the folder, switched to '/' separators and sorted, so
                // the check does not depend on the platform or on the order files are listed.
                Assert.Equal(new[] { "A.cs", "Sub/B.cs" }, files.Select(f => f.Substring(folder.Length + 1).Replace('\\', '/')).OrderBy(f => f));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
