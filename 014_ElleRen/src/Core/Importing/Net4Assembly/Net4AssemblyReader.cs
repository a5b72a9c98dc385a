/*
 * Runs the analysis program on an assembly in a child process, collects every line it prints and
 * turns them into classes with their fields, methods and parameters. Read builds the command line,
 * closes the child's input, reads its output to the end and only then waits for it to exit,
 * handing the lines to Parse. Parse is a line-driven state machine. Tag lines open or close a
 * class, field, method or parameter. Every other line is a value whose meaning depends on the
 * current state, and the state then moves on to the next expected value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using ElleRen.Core.Importing.AssemblyImporting;
using ElleRen.Importing.AssemblyImporting;

namespace ElleRen.Core.Importing.Net4Assembly
{
    /// <summary>
    /// Analyzes a .NET assembly in a process of its own: runs Net4ReverseEngineering on it and reads
    /// the classes, fields, methods and parameters that it prints (see its ResultSerializer).
    /// </summary>
    public class Net4AssemblyReader
    {
        /// <summary>
        /// Net4ReverseEngineering.exe beside the program.
        /// </summary>
        public static string ProgramPath { get; set; } =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Net4ReverseEngineering.exe");

        public List<AnalyzedClass> Read(string assemblyPath)
        {
            // Under Mono an .exe is started through the runtime.
            bool mono = Type.GetType("Mono.Runtime") != null;
            // Under Mono the runtime is the program started and the quoted program path becomes
            // its first argument, so the command reads mono "Net4ReverseEngineering.exe path"
            // "assembly path". Both paths are quoted so that spaces in them survive.
            var info = new ProcessStartInfo(mono ? "mono" : ProgramPath,
                (mono ? "\"" + ProgramPath + "\" " : "") + "\"" + assemblyPath + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardInput = true
            };
            var lines = new List<string>();
            using (Process process = Process.Start(info))
            {
                // The program waits for a key at the end; a closed input lets it end.
                process.StandardInput.Close();
                string line;
                // All output is read before WaitForExit, because waiting first could stall once
                // the child fills the output pipe and blocks on writing.
                while ((line = process.StandardOutput.ReadLine()) != null)
                    lines.Add(line);
                process.WaitForExit();
            }
            return Parse(lines);
        }

        /// <summary>
        /// Reads the printed analysis; each state names the line that comes next.
        /// </summary>
        public static List<AnalyzedClass> Parse(IEnumerable<string> lines)
        {
            // There is one current object per kind. Each open tag replaces it with a new one, so
            // an object already added to its parent is not changed by later lines.
            var classes = new List<AnalyzedClass>();
            AnalyzedClass analyzedClass = null;
            AnalyzedField field = null;
            AnalyzedMethod method = null;
            AnalyzedParameter parameter = null;
            DataLoadState state = DataLoadState.None;

            foreach (string line in lines)
            {
                // Tag lines are matched whole and end with continue, so they never reach the value
                // handling below. Close tags rely on their open tags having come earlier, as the
                // printer nests them: a field or method goes to the class opened last, and a
                // parameter to the method opened last.
                switch (line)
                {
                    case "<[c]>":
                        analyzedClass = new AnalyzedClass((string)null);
                        state = DataLoadState.ClassName;
                        continue;
                    case "<[f]>":
                        field = new AnalyzedField((string)null);
                        state = DataLoadState.FieldIsStatic;
                        continue;
                    case "<[m]>":
                        method = new AnalyzedMethod((string)null);
                        state = DataLoadState.MethodIsStatic;
                        continue;
                    case "<[p]>":
                        parameter = new AnalyzedParameter((string)null);
                        state = DataLoadState.MethodParameterName;
                        continue;
                    case "<[/f]>":
                        analyzedClass.Fields.Add(field);
                        state = DataLoadState.Class;
                        continue;
                    case "<[/p]>":
                        method.Parameters.Add(parameter);
                        state = DataLoadState.Methods;
                        continue;
                    case "<[/m]>":
                        analyzedClass.Methods.Add(method);
                        state = DataLoadState.Class;
                        continue;
                    case "<[/c]>":
                        classes.Add(analyzedClass);
                        state = DataLoadState.None;
                        continue;
                    // The end tag returns at once, so any later lines are ignored.
                    case "<[/]>":
                        return classes;
                }

                // Only the exact text of bool.TrueString counts as true; any other text, including
                // "true" in lower case, reads as false.
                bool flag = line == bool.TrueString;
                // For a parameter, "<[p]>" sets MethodParameterName. The name, type, IsIn, IsOut,
                // IsRetval and IsOptional lines each step the state on by one, and the last leaves
                // MethodParameters until "<[/p]>" adds the parameter and returns to Methods. This
                // stepping needs the states to be declared in the order the lines are printed.
                switch (state)
                {
                    case DataLoadState.ClassName: analyzedClass.Name = line; break;
                    case DataLoadState.ClassFullName: analyzedClass.FullName = line; break;
                    case DataLoadState.ClassIsEnumeration: analyzedClass.IsEnumeration = flag; break;
                    // An empty namespace line means the global namespace and is stored as null.
                    case DataLoadState.ClassNamespace: analyzedClass.ClassNamespace = line.Length == 0 ? null : line; break;
                    case DataLoadState.FieldIsStatic: field.IsStatic = flag; break;
                    case DataLoadState.FieldIsPublic: field.IsPublic = flag; break;
                    case DataLoadState.FieldIsPrivate: field.IsPrivate = flag; break;
                    case DataLoadState.FieldIsFamily: field.IsProtected = flag; break;
                    case DataLoadState.FieldIsAssembly: field.IsInternal = flag; break;
                    case DataLoadState.FieldName: field.Name = line; break;
                    case DataLoadState.FieldType: field.Type = line; break;
                    case DataLoadState.MethodIsStatic: method.IsStatic = flag; break;
                    case DataLoadState.MethodIsAbstract: method.IsAbstract = flag; break;
                    case DataLoadState.MethodIsVirtual: method.IsVirtual = flag; break;
                    case DataLoadState.MethodIsPublic: method.IsPublic = flag; break;
                    case DataLoadState.MethodIsPrivate: method.IsPrivate = flag; break;
                    case DataLoadState.MethodIsFinal: method.IsFinal = flag; break;
                    case DataLoadState.MethodIsFamily: method.IsProtected = flag; break;
                    case DataLoadState.MethodIsConstructor: method.IsConstructor = flag; break;
                    case DataLoadState.MethodIsAssembly: method.IsInternal = flag; break;
                    case DataLoadState.MethodName: method.Name = line; break;
                    case DataLoadState.MethodReturnType: method.ReturnType = line; break;
                    case DataLoadState.MethodParameterName: parameter.Name = line; break;
                    case DataLoadState.MethodParameterType: parameter.Type = line; break;
                    case DataLoadState.MethodParameterIsIn: parameter.IsIn = flag; break;
                    case DataLoadState.MethodParameterIsOut: parameter.IsOut = flag; break;
                    case DataLoadState.MethodParameterIsRetval: parameter.IsRetval = flag; break;
                    case DataLoadState.MethodParameterIsOptional: parameter.IsOptional = flag; break;
                    // The method's parameter count also lands here and is not stored, since the
                    // parameters arrive with their own tags.
                    default:
                        // the class count
                        break;
                }
                // After a class's namespace, a field's type, a method's parameter count or a
                // parameter's last flag comes a tag; otherwise the next member of the group.
                state = state switch
                {
                    DataLoadState.ClassNamespace => DataLoadState.Class,
                    DataLoadState.FieldType => DataLoadState.Fields,
                    DataLoadState.MethodParametersCount => DataLoadState.Methods,
                    DataLoadState.MethodParameterIsOptional => DataLoadState.MethodParameters,
                    DataLoadState.None or DataLoadState.Class or DataLoadState.Fields
                        or DataLoadState.Methods or DataLoadState.MethodParameters => state,
                    _ => state + 1
                };
            }
            // Reached only if the output ends without the end tag, for example when the child
            // stops early; a class whose close tag never came is not in the list.
            return classes;
        }
    }
}
