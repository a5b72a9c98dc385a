/*
 * Reads compiled assemblies from disk through reflection and reports their types and namespaces.
 * The file list is fixed at construction, and Analyze and GetAllNamespaces walk it in order,
 * loading each file separately. GetClassesNames and GetClasses instead work on whatever single
 * path is passed to them. Each loader catches exceptions, so a missing or unloadable file
 * contributes nothing rather than failing the whole call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ElleRen.Projecting;
using ElleRen.Core;
using ElleRen.Generating.Diagrams;

namespace ElleRen.Importing.AssemblyImporting
{
    public class AssemblyAnalyzer
    {
        private List<string> fileNames = new List<string>();

        public AssemblyAnalyzer(string fileName)
        {
            this.fileNames.Add(fileName);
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
                // GetTypes returns nested and non-public types as well, so the names are not
                // limited to public classes.
                return assembly.GetTypes().Select(x => x.FullName).ToList();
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
                List<AnalyzedClass> list = new List<AnalyzedClass>();
                var modules = assembly.GetModules();
                // Types are gathered module by module, so an assembly spread over several modules
                // is covered in full.
                foreach (Module module in modules)
                {
                    Type[] types = module.GetTypes();
                    foreach (var type in types)
                    {
                        AnalyzedClass classItem = new AnalyzedClass(type);
                        list.Add(classItem);
                    }
                }
                return list;
            }
            catch (Exception)
            {
                // A failure in any module discards the types already collected from earlier
                // modules and returns an empty list.
                return new List<AnalyzedClass>();
            }
        }

        public List<AnalyzedAssembly> Analyze()
        {
            List<AnalyzedAssembly> values = new List<AnalyzedAssembly>();
            foreach (string fileName in fileNames)
            {
                // There is one entry per file, in list order, even when loading failed and its
                // class list is empty.
                AnalyzedAssembly analyzedAssembly = new AnalyzedAssembly();
                analyzedAssembly.Classes.AddRange(GetClasses(fileName));
                values.Add(analyzedAssembly);
            }
            return values;
        }

        internal List<string> GetAllNamespaces()
        {
            List<string> values = new List<string>();
            foreach (string fileName in fileNames)
            {
                // Namespaces are distinct within one assembly only, so the same namespace found in
                // two files appears twice.
                values.AddRange(GetAssemblyNamespaces(fileName));
            }
            return values;
        }

        private List<string> GetAssemblyNamespaces(string fileName)
        {
            HashSet<string> hashset = new HashSet<string>();
            try
            {
                Assembly assembly = Assembly.LoadFrom(fileName);
                Type[] types = assembly.GetTypes();
                foreach (var item in types)
                {
                    string ns = item.Namespace;
                    // Types in the global namespace have no namespace and are left out.
                    if (!string.IsNullOrEmpty(ns) && !hashset.Contains(ns))
                    {
                        hashset.Add(ns);
                    }
                }
            }
            catch (Exception)
            {
            }
            return hashset.ToList();
        }

    }
}
