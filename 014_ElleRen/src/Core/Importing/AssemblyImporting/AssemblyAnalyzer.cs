/*
 * Loads assembly files by path with reflection and turns their types into AnalyzedClass objects.
 * Analyze builds one AnalyzedAssembly per file name given to the constructor. It keeps only types
 * whose namespace is in LoadNamespaces, unless AllNamespaces is set; with the defaults, false and
 * an empty list, no types are kept. GetAllNamespaces lists the namespaces to choose from. Load and
 * reflection errors are swallowed, so a failing file yields an empty result instead of an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ElleRen.Importing.AssemblyImporting.Disassembling;

namespace ElleRen.Importing.AssemblyImporting
{
    /// <summary>
    /// Analyzer of the .NET assemblies.
    /// </summary>
    public class AssemblyAnalyzer
    {
        List<string> fileNames = new List<string>();
        bool allNamespaces;
        List<String> loadNamespaces = new List<string>();

        public List<string> LoadNamespaces
        {
            get { return loadNamespaces; }
            set { loadNamespaces = value; }
        }
        
        public bool AllNamespaces
        {
            get { return allNamespaces; }
            set { allNamespaces = value; }
        }

        public AssemblyAnalyzer(string fileName)
        {
            fileNames.Add(fileName);
        }

        public AssemblyAnalyzer(string[] fileNames)
        {
            this.fileNames.AddRange(fileNames);
        }

        public List<string> GetClassesNames(string fileName)
        {
            try
            {
                Assembly assembly = Assembly.LoadFrom(fileName);
                // Includes every type in the assembly regardless of the namespace filter; nested
                // types appear with a '+' in their full names.
                List<string> names = assembly.GetTypes().Select<Type, string>(x => x.FullName).ToList();
                return names;
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }

        public List<AnalyzedClass> GetClasses(string fileName)
        {
            try
            {
                Assembly assembly = Assembly.LoadFrom(fileName);

                List<AnalyzedClass> analyzedClasses = new List<AnalyzedClass>();
                Module[] modules = assembly.GetModules();
                foreach (Module module in modules)
                {
                    // If any single type fails to load, GetTypes throws and the catch below
                    // discards the whole file's results.
                    Type[] types = module.GetTypes();
                    foreach (Type type in types)
                    {
                        // Both filter settings are read here, so they must be set before Analyze;
                        // a type with no namespace passes only with AllNamespaces or a null entry
                        // in LoadNamespaces.
                        if (allNamespaces || loadNamespaces.Contains(type.Namespace))
                        {
                            AnalyzedClass analyzedClass = new AnalyzedClass(type);
                            analyzedClasses.Add(analyzedClass);
                        }
                    }
                }

                return analyzedClasses;
            }
            catch (Exception)
            {
                return new List<AnalyzedClass>();
            }
        }

        /// <summary>
        /// Analyzes all the assemblies given by filenames list.
        /// </summary>
        /// <returns>List of analyzed assemblies.</returns>
        public List<AnalyzedAssembly> Analyze()
        {
            List<AnalyzedAssembly> assemblies = new List<AnalyzedAssembly>();
            AnalyzedAssembly assembly;

            foreach (String fileName in fileNames)
            {
                // A file that fails to load still produces an entry with an empty class list, so
                // the result has one item per file name, in order.
                assembly = new AnalyzedAssembly();
                assembly.Classes.AddRange(GetClasses(fileName));
                assemblies.Add(assembly);
            }
            return assemblies;
        }
        
        public List<String> GetAllNamespaces()
        {
            List<string> allNamespaces = new List<string>();
            foreach (string fileName in fileNames)
            {
                // Each file contributes its own distinct set, so a namespace found in two files
                // appears twice.
                allNamespaces.AddRange(GetAssemblyNamespaces(fileName));
            }
            return allNamespaces;
        }

        private List<string> GetAssemblyNamespaces(string fileName)
        {
            HashSet<string> namespaces = new HashSet<string>();

            try
            {
                Assembly assembly = Assembly.LoadFrom(fileName);
                
                Type[] types = assembly.GetTypes();
                foreach (Type type in types)
                {
                    string nspace = type.Namespace;
                    // Types in the global namespace, whose Namespace is null, are not listed.
                    if (!String.IsNullOrEmpty(nspace) && !namespaces.Contains(nspace))
                    {
                        namespaces.Add(nspace);
                    }
                }
            }
            catch (Exception)
            {

            }
            return namespaces.ToList<string>();
        }
    }
}
