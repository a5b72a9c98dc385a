using System.CodeDom.Compiler;
using System.Diagnostics;
using Microsoft.CSharp;
using Xunit;

namespace Tests.CoreServices
{
    public class Net4ReverseEngineeringTests
    {
        static string[] Run(string assemblyPath)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Net4ReverseEngineering.exe");
            var info = new ProcessStartInfo("mono", $"\"{exe}\" \"{assemblyPath}\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true
            };
            using (var process = Process.Start(info))
            {
                process.StandardInput.Close();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
            }
        }

        [Fact]
        public void PrintsClassesWithFieldsMethodsAndParameters()
        {
            var dll = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dll");
            var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { OutputAssembly = dll },
                "namespace Shop { public class Cart { int count; public int Add(string item, int amount) { return count += amount; } } }");
            Assert.False(compiled.Errors.HasErrors);

            var lines = Run(dll);

            Assert.Equal(new[] { "1", "<[c]>", "Cart", "Shop.Cart", "False", "Shop",
                "<[f]>", "False", "False", "True", "False", "False", "count", "Int32", "<[/f]>",
                "<[m]>", "False", "False", "False", "True", "False", "False", "False", "False", "False", "Add", "Int32", "2",
                "<[p]>", "item", "String", "False", "False", "False", "False", "<[/p]>",
                "<[p]>", "amount", "Int32", "False", "False", "False", "False", "<[/p]>", "<[/m]>", "<[/c]>", "<[/]>" }, lines);
        }

        [Fact]
        public void AFileThatIsNoAssemblyGivesNoClasses()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "not an assembly");

            Assert.Equal(new[] { "0", "<[/]>" }, Run(file));
        }
    }
}
