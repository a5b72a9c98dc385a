/*
 * Captures one reflected type as plain data: its names, namespace, base class, enum flag, declared
 * fields and those declared methods that have an IL body. Each field and method is wrapped in an
 * AnalyzedField or AnalyzedMethod. The class-level IL text and call list are built by
 * concatenating the per-method results in the order GetMethods returned the methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using ElleRen.Importing.AssemblyImporting.Disassembling;
using System.Reflection.Emit;

namespace ElleRen.Importing.AssemblyImporting
{
    public class AnalyzedClass
    {
        string fullName;
        string name;
        string superClass;
        Type type;
        string classNamespace;
        bool isEnumeration;
        List<AnalyzedField> fields = new List<AnalyzedField>();
        List<AnalyzedMethod> methods = new List<AnalyzedMethod>();
        List<string> calledClasses = new List<string>();

        public string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Type Type
        {
            get { return type; }
            set { type = value; }
        }

        public string ClassNamespace
        {
            get { return classNamespace; }
            set { classNamespace = value; }
        }

        public bool IsEnumeration
        {
            get { return isEnumeration; }
            set { isEnumeration = value; }
        }

        public List<AnalyzedField> Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        public List<AnalyzedMethod> Methods
        {
            get { return methods; }
            set { methods = value; }
        }

        public List<string> CalledClasses
        {
            get { return calledClasses; }
            set { calledClasses = value; }
        }

        public string SuperClass
        {
            get { return superClass; }
            set { superClass = value; }
        }

        /// <summary>
        /// Sets only FullName; the method list stays empty, so GetILCode returns an empty string
        /// and GetCalls an empty list.
        /// </summary>
        public AnalyzedClass(string name)
        {
            this.fullName = name;
        }

        /// <summary>
        /// Constructor for analyzing of the given type.
        /// </summary>
        public AnalyzedClass(Type type)
        {
            fullName = type.FullName;
            name = type.Name;
            this.type = type;

            isEnumeration = type.IsEnum;


            // BaseType is null for System.Object and for interfaces, and those get an empty string
            // rather than null.
            if (type.BaseType != null)
            {
                superClass = type.BaseType.FullName;
            }
            else
            {
                superClass = "";
            }

            // DeclaredOnly keeps inherited fields out, and the other flags take instance and
            // static, public and non-public fields together.
            FieldInfo[] classFields = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            foreach (FieldInfo field in classFields)
            {
                fields.Add(new AnalyzedField(field));
            }

            // GetMethods returns no constructors, so constructors are not analyzed.
            MethodInfo[] classMethods = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            foreach (MethodInfo method in classMethods)
            {
                // Abstract and extern methods have no body and are skipped, so each method added
                // here has IL that GetILCode can read.
                if (method.GetMethodBody() != null)
                {
                    methods.Add(new AnalyzedMethod(method));
                }
            }

            classNamespace = type.Namespace;
        }

        /// <summary>
        /// Returns il code of whole class.
        /// </summary>
        public string GetILCode()
        {
            StringBuilder sb = new StringBuilder();
            foreach (AnalyzedMethod method in methods)
            {
                // Each method's block starts with a header line of "Metóda: " plus the method
                // name, followed by its IL text.
                sb.Append("Metóda: ");
                sb.AppendLine(method.Name);
                sb.AppendLine(method.GetILCode());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Collects the callvirt entries of all methods in method order and keeps duplicates.
        /// </summary>
        public List<string> GetCalls()
        {
            List<string> calls = new List<string>();
            foreach (AnalyzedMethod method in methods)
            {
                calls.AddRange(method.GetCalls());
            }
            return calls;
        }

        public override string ToString()
        {
            return this.fullName;
        }
    }
}
