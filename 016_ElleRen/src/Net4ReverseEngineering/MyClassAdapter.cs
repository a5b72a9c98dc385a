/*
 * Loads an assembly file through AssemblyAnalyzer and exposes its classes to COM clients as plain
 * strings and string arrays. Analyze must run first: it fills a dictionary keyed by class full
 * name, and every other query looks names up in that dictionary. Failures in Analyze are kept as
 * text for GetError rather than thrown across the COM boundary. The info queries return flat
 * arrays with a fixed layout per member, which the caller must walk in step.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Globalization;

using ElleRen.Importing.AssemblyImporting;
using ElleRen.Core.Importing.AssemblyImporting;

namespace Net4ReverseEngineering
{
    [Guid("E36BBF07-591E-4959-97AE-D439CBA392FB")]
    [ComVisible(true)]
    public interface IMyClassAdapter
    {
        bool Analyze(string fullname);
        string GetError();
        string[] GetClassNames();
        string[] GetClassMethodNames( string fullName);
        string[] GetClassMethodsInfo(string fullName);
        string[] GetClassFieldsInfo(string fullName);
    }

    /// <summary>
    /// The fixed GUIDs on the interface and the class give COM clients a stable identity to bind
    /// to.
    /// </summary>
    [Guid("A6574755-925A-4E41-A01B-B6A0EEF72DF0")]
    [ComVisible(true)]
    public class MyClassAdapter : IMyClassAdapter
    {
        private AssemblyAnalyzer analyzer;
        /// <summary>
        /// Holds the full exception text from the last failed Analyze; it is null until a failure,
        /// and a later success does not clear it.
        /// </summary>
        private string error;

        private List<AnalyzedAssembly> assemblies = new List<AnalyzedAssembly>();
        /// <summary>
        /// Never cleared, so classes from earlier Analyze calls stay available.
        /// </summary>
        private Dictionary<string, AnalyzedClass> classes = new Dictionary<string, AnalyzedClass>();
        

        public bool Analyze(string filename)
        {
            try
            {
                analyzer = new AssemblyAnalyzer(filename);
                assemblies = analyzer.Analyze();

                foreach (AnalyzedAssembly assembly in assemblies)
                    foreach (AnalyzedClass theClass in assembly.Classes)
                    {
                        // A full name already in the dictionary, including one from an earlier
                        // call, makes Add throw; the catch then records it and Analyze returns
                        // false.
                        classes.Add(theClass.FullName, theClass);
                    }
                return true;
            }
            catch (Exception exception)
            {
                error = exception.ToString();
            }
            return false;
        }

        public string GetError()
        {
            return error;
        }

        public string[] GetClassNames()
        {
            List<string>list = new List<string>();
            foreach (KeyValuePair<string, AnalyzedClass> keyValuePair in classes)
            {
                list.Add(keyValuePair.Key);
            }
            return list.ToArray();
        }

        public string[] GetClassMethodNames(string fullName)
        {
            List<string> list = new List<string>();
            // An unknown name throws KeyNotFoundException, which this method does not catch.
            AnalyzedClass theClass = classes[fullName];
            foreach (AnalyzedMethod method in theClass.Methods)
            {
                list.Add(method.Name);
            }
            return list.ToArray();
        }

        // For Method 
        // IsStatic, IsAbstract, IsVirtual, IsPublic, IsPrivate,
        // IsFinal, IsFamily, IsConstructor, IsAssembly,
        // MethodName, ReturnType, Count

        public string[] GetClassMethodsInfo(string fullName)
        {

            List<string> list = new List<string>();
            AnalyzedClass theClass = classes[fullName];
            foreach (AnalyzedMethod method in theClass.Methods)
            {
                // Each method adds nine flags as "True" or "False", then name, return type,
                // parameter count, and a name and type pair per parameter.
                list.Add(method.Method.IsStatic.ToString());
                list.Add(method.Method.IsAbstract.ToString());
                list.Add(method.Method.IsVirtual.ToString());
                list.Add(method.Method.IsPublic.ToString());
                list.Add(method.Method.IsPrivate.ToString());
                list.Add(method.Method.IsFinal.ToString());
                list.Add(method.Method.IsFamily.ToString());
                list.Add(method.Method.IsConstructor.ToString());
                list.Add(method.Method.IsAssembly.ToString());

                list.Add(method.Name);
                list.Add(method.ReturnType);
                // The invariant count tells the reader how many pairs follow; a method with two
                // parameters yields 12 + 4 = 16 entries.
                list.Add(method.Parameters.Count.ToString(NumberFormatInfo.InvariantInfo));

                foreach (AnalyzedParameter parameter in method.Parameters)
                {
                    list.Add(parameter.Name);
                    list.Add(parameter.Type);
                }
                    
            }
            return list.ToArray();
        }
        // for FIelds
        // IsStatic, IsPublic, isPrivate, isFamily, isAssembly
        // Name, Field type (FieldInfo type);
        public string[] GetClassFieldsInfo(string fullName)
        {
            List<string> list = new List<string>();
            AnalyzedClass theClass = classes[fullName];
            foreach (AnalyzedField field in theClass.Fields)
            {
                // Each field adds exactly seven entries: five flags, then name and type, so the
                // array length is seven times the field count.
                list.Add(field.Field.IsStatic.ToString());
                list.Add(field.Field.IsPublic.ToString());
                list.Add(field.Field.IsPrivate.ToString());
                list.Add(field.Field.IsFamily.ToString());
                list.Add(field.Field.IsAssembly.ToString());

                list.Add(field.Name);
                list.Add(field.Type);

            }
            return list.ToArray();

        }

    }
}
