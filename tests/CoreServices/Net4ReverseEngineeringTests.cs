/*
 * Tests a reverse-engineering program that runs under mono and prints a line-based description of
 * an assembly's classes, and tests Net4AssemblyReader, which returns the same data as class
 * objects. Run starts the executable found next to the test binaries and returns its output lines.
 * CompileSample builds a one-class assembly in a temp file, which the first two tests feed to the
 * program and to the reader. The last test passes a text file to check what the program prints
 * when the input is not an assembly.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using ElleRen.Core.Importing.Net4Assembly;
using Microsoft.CSharp;
using Xunit;

namespace Tests.CoreServices
{
    public class Net4ReverseEngineeringTests
    {
        /// <summary>
        /// The program is given the assembly path as its only argument, and each line it writes
        /// becomes one array entry.
        /// </summary>
        static string[] Run(string assemblyPath)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Net4ReverseEngineering.exe");
            var info = new ProcessStartInfo("mono", $"\"{exe}\" \"{assemblyPath}\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true
            };
            using (var process = Process.Start(info))
            {
                // Closing standard input means the program sees end of input at once and cannot
                // sit waiting for it.
                process.StandardInput.Close();
                // The output is read to the end before WaitForExit, because a child process that
                // fills a redirected pipe blocks until the pipe is read.
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // Splitting on '\n' and then trimming '\r' makes "\r\n" and "\n" output compare
                // the same, and RemoveEmptyEntries drops the blank piece after a final newline.
                return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
            }
        }

        static string CompileSample()
        {
            // A fresh GUID name per call keeps each test's assembly apart in the shared temp
            // folder.
            var dll = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dll");
            var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { OutputAssembly = dll },
                "namespace Shop { public class Cart { int count; public int Add(string item, int amount) { return count += amount; } } }");
            // A compile error would make every later assertion fail for the wrong reason, so the
            // compile result is checked here.
            Assert.False(compiled.Errors.HasErrors);
            return dll;
        }

        [Fact]
        public void PrintsClassesWithFieldsMethodsAndParameters()
        {
            var lines = Run(CompileSample());

            // The expected lines start with the class count and end with <[/]>. Each class sits
            // between <[c]> and <[/c]>, with nested field, method and parameter blocks, and the
            // True/False lines are flags compared by position. The "2" after Add's return type
            // matches its two parameter blocks.
            Assert.Equal(new[] { "1", "<[c]>", "Cart", "Shop.Cart", "False", "Shop",
                "<[f]>", "False", "False", "True", "False", "False", "count", "Int32", "<[/f]>",
                "<[m]>", "False", "False", "False", "True", "False", "False", "False", "False", "False", "Add", "Int32", "2",
                "<[p]>", "item", "String", "False", "False", "False", "False", "<[/p]>",
                "<[p]>", "amount", "Int32", "False", "False", "False", "False", "<[/p]>", "<[/m]>", "<[/c]>", "<[/]>" }, lines);
        }

        [Fact]
        public void TheProgramReadsTheAnalysisBackIntoClasses()
        {
            var cart = new Net4AssemblyReader().Read(CompileSample()).Single();

            Assert.Equal(("Cart", "Shop.Cart", "Shop", false), (cart.Name, cart.FullName, cart.ClassNamespace, cart.IsEnumeration));
            Assert.Equal(("count", "Int32"), (cart.Fields.Single().Name, cart.Fields.Single().Type));
            var add = cart.Methods.Single();
            Assert.Equal(("Add", "Int32", true, false), (add.Name, add.ReturnType, add.IsPublic, add.IsStatic));
            Assert.Equal(new[] { "item:String", "amount:Int32" }, add.Parameters.Select(p => p.Name + ":" + p.Type));
        }

        [Fact]
        public void AFileThatIsNoAssemblyGivesNoClasses()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "not an assembly");

            // Input that is not an assembly still gives a well-formed report: a count of zero
            // followed by the end marker.
            Assert.Equal(new[] { "0", "<[/]>" }, Run(file));
        }
    }
}
