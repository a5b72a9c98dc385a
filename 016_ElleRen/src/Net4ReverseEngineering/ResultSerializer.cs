namespace Net4ReverseEngineering
{
    #region Using Directives

using ElleRen.Core.Importing.AssemblyImporting;
using ElleRen.Importing.AssemblyImporting;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Globalization;

    #endregion

    /// <summary>
    /// Reads assemblies and serializes their reverse engineered content
    /// to a text stream. It writes to the text in a format that can
    /// imported back in without loss of structure.
    /// </summary>
    //-------------------------------------------------------------
    internal class ResultSerializer
    {
        AssemblyAnalyzer analyzer = null;
        string error;
        string outputFileName = null;
        //---------------------------------------------------------
        public void Serialize(string assemblyFileName, string outputFileName)
        {
            /// Declarations
            TextWriter twr = Console.Out;
            // The return value is ignored, so a failed analysis still prints a count of the
            // classes gathered so far, often 0, and a closing tag.
            Analyze(assemblyFileName);
            /// Print the AnalyzedClass objects
            twr.WriteLine(classes.Count.ToString(NumberFormatInfo.InvariantInfo));
            // Order follows the dictionary's enumeration, not the assembly's declaration order; an
            // importer should match classes by full name.
            foreach (KeyValuePair
                        <string, AnalyzedClass> kvp in classes)
            {
                twr.WriteLine("<[c]>");
                twr.WriteLine(kvp.Value.Name);
                twr.WriteLine(kvp.Value.FullName);
                // A bool written this way prints as "True" or "False", the same as the flags in
                // the field and method blocks.
                twr.WriteLine(kvp.Value.IsEnumeration);
                twr.WriteLine(kvp.Value.ClassNamespace);
                // All field blocks come before all method blocks inside a class block, and the
                // importer reads them in that order.
                string[] fields = GetClassFieldsInfo(kvp.Value);
                foreach (string s in fields)
                {
                    twr.WriteLine(s);
                }
                string[] methods = GetClassMethodsInfo(kvp.Value);
                foreach (string s in methods)
                {
                    twr.WriteLine(s);
                }
                twr.WriteLine("<[/c]>");
            }
            // This end marker closes the whole output, so a reader can stop without relying on the
            // class count.
            twr.WriteLine("<[/]>");
        }

        /// <summary>
        /// Analyze the given assembly with the given filename.
        /// Returns false and stores the error description when the
        /// analysis fails.
        /// </summary>
        //---------------------------------------------------------
        public bool Analyze(string filename)
        {
            try
            {
                // Any exception from here on, including a duplicate key below, ends the loop early
                // and leaves the classes added so far in place.
                analyzer = new AssemblyAnalyzer(filename);
                analyzer.AllNamespaces = true;

                assemblies = analyzer.Analyze();

                foreach (AnalyzedAssembly analyzedAssembly in assemblies)
                {
                    foreach (AnalyzedClass analyzedClass in analyzedAssembly.Classes)
                    {
                        if (analyzedClass != null)
                        {
                            // Names starting with "<>" are skipped; classes with a null name are
                            // skipped too.
                            if ((analyzedClass.Name != null) &&
                                (analyzedClass.Name.StartsWith("<>") == false))
                            {
                                // Add throws on a duplicate full name, for example the same type
                                // seen in two analyzed assemblies, which makes the whole call
                                // return false.
                                classes.Add(analyzedClass.FullName, analyzedClass);
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, is kept rather than only the
                // message.
                error = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Returns the error description as string.
        /// </summary>
        //---------------------------------------------------------
        public string GetError()
        {
            return error;
        }

        /// <summary>
        /// Retrieve the names of the methods defined for the current class.
        /// </summary>
        /// <param name="cls">the class in which's methods we are interested in.</param>
        /// <returns>An array with the names of the methods defined
        /// in the given class.</returns>
        //---------------------------------------------------------
        public string[] GetClassMethodNames(AnalyzedClass cls)
        {
            List<string> methodNames = new List<string>();

            foreach (AnalyzedMethod method in cls.Methods)
            {
                methodNames.Add(method.Name);
            }
            return methodNames.ToArray();
        }

        /// <summary>
        /// Produces a string array with all the method definitions encountered
        /// in the given class.
        /// </summary>
        //---------------------------------------------------------
        public string[] GetClassMethodsInfo(AnalyzedClass cls)
        {
            List<string> definitions = new List<string>();

            foreach (AnalyzedMethod methodInfo in cls.Methods)
            {
                /// Start of the method.
                definitions.Add("<[m]>");
                // The nine flags always come in this fixed order, before the name, return type and
                // parameter count; the reader depends on the position of each.
                definitions.Add(methodInfo.Method.IsStatic.ToString());
                definitions.Add(methodInfo.Method.IsAbstract.ToString());
                definitions.Add(methodInfo.Method.IsVirtual.ToString());
                definitions.Add(methodInfo.Method.IsPublic.ToString());
                definitions.Add(methodInfo.Method.IsPrivate.ToString());
                definitions.Add(methodInfo.Method.IsFinal.ToString());
                definitions.Add(methodInfo.Method.IsFamily.ToString());
                definitions.Add(methodInfo.Method.IsConstructor.ToString());
                definitions.Add(methodInfo.Method.IsAssembly.ToString());
                definitions.Add(methodInfo.Name);
                definitions.Add(methodInfo.ReturnType);
                // The count is written with the invariant culture so it parses the same way on any
                // machine.
                definitions.Add(methodInfo.Parameters.Count.ToString(NumberFormatInfo.InvariantInfo));

                // A method with no parameters writes a count of 0 and no parameter blocks.
                foreach (AnalyzedParameter analyzedParam in methodInfo.Parameters)
                {
                    /// Parameter
                    definitions.Add("<[p]>");
                    definitions.Add(analyzedParam.Name);
                    definitions.Add(analyzedParam.Type);
                    // These four flags are read by position, so their order must stay the same as
                    // when written.
                    definitions.Add(analyzedParam.IsIn.ToString());
                    definitions.Add(analyzedParam.IsOut.ToString());
                    definitions.Add(analyzedParam.IsRetval.ToString());
                    definitions.Add(analyzedParam.IsOptional.ToString());
                    /// End of parameter.
                    definitions.Add("<[/p]>");
                }

                /// End of method
                definitions.Add("<[/m]>");
            }
            return definitions.ToArray();
        }

        /// <summary>
        /// Retrieve all class field information.
        /// </summary>
        /// <param name="cls">The class containing the fields.
        /// </param>
        /// <returns>An array with the field information for every class field.
        /// </returns>
        //---------------------------------------------------------
        public string[]  GetClassFieldsInfo(AnalyzedClass cls)
        {
            List<string> fields = new List<string>();

            foreach (AnalyzedField field in cls.Fields)
            {
                fields.Add("<[f]>");

                // The five flags come first, then the name and type, seven lines in all between
                // the tags.
                fields.Add(field.Field.IsStatic.ToString());
                fields.Add(field.Field.IsPublic.ToString());
                fields.Add(field.Field.IsPrivate.ToString());
                fields.Add(field.Field.IsFamily.ToString());
                fields.Add(field.Field.IsAssembly.ToString());
                fields.Add(field.Name);
                fields.Add(field.Type);

                fields.Add("<[/f]>");
            }
            return fields.ToArray();
        }

        /// <summary>
        /// The list of assemblies analyzed.
        /// </summary>
        //---------------------------------------------------------
        List<AnalyzedAssembly> assemblies = new List<AnalyzedAssembly>();

        /// <summary>
        /// Maps the full names of the classes to the classes.
        /// </summary>
        //---------------------------------------------------------
        Dictionary<string, AnalyzedClass> classes = new Dictionary<string, AnalyzedClass>();
    }
}
