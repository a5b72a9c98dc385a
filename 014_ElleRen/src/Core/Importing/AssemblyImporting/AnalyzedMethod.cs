/*
 * Wraps one reflected method. Its name, short return type name, access and inheritance flags,
 * static flag and parameters are copied from the MethodInfo when the object is built. The IL text
 * is produced on demand by MethodBodyReader. GetCalls extracts callvirt targets by scanning that
 * text, so the call list depends on the line format that reader emits.
 */
using System;
using System.Collections.Generic;
using ElleRen.Importing.AssemblyImporting.Disassembling;
using System.Reflection;
using System.Reflection.Emit;
using ElleRen.Core.Importing.AssemblyImporting;

namespace ElleRen.Importing.AssemblyImporting
{
    public class AnalyzedMethod
    {
        string name;
        bool isPrivate;
        bool isProtected;
        bool isInternal;
        bool isPublic;
        bool isAbstract;
        bool isVirtual;
        bool isFinal;
        bool isStatic;
        bool isConstructor;
        MethodInfo method;
        List<AnalyzedParameter> parameters = new List<AnalyzedParameter>();
        string returnType;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool IsPrivate
        {
            get { return isPrivate; }
            set { isPrivate = value; }
        }

        public bool IsProtected
        {
            get { return isProtected; }
            set { isProtected = value; }
        }

        public bool IsInternal
        {
            get { return isInternal; }
            set { isInternal = value; }
        }

        public bool IsPublic
        {
            get { return isPublic; }
            set { isPublic = value; }
        }

        public bool IsAbstract
        {
            get { return isAbstract; }
            set { isAbstract = value; }
        }

        public bool IsVirtual
        {
            get { return isVirtual; }
            set { isVirtual = value; }
        }

        public bool IsFinal
        {
            get { return isFinal; }
            set { isFinal = value; }
        }

        public bool IsStatic
        {
            get { return isStatic; }
            set { isStatic = value; }
        }

        public bool IsConstructor
        {
            get { return isConstructor; }
            set { isConstructor = value; }
        }

        public MethodInfo Method
        {
            get { return method; }
            private set { method = value; }
        }

        public List<AnalyzedParameter> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        public string ReturnType
        {
            get { return returnType; }
            set { returnType = value; }
        }

        /// <summary>
        /// Leaves Method null, so GetILCode and GetCalls rely on the MethodInfo constructor having
        /// been used.
        /// </summary>
        public AnalyzedMethod(string name)
        {
            this.name = name;
        }

        public AnalyzedMethod(MethodInfo method)
        {
            name = method.Name;
            this.method = method;
            returnType = method.ReturnType.Name;

            // analise access modifiers
            isPrivate = method.IsPrivate;
            // IsFamily corresponds to C# protected and IsAssembly to internal; protected internal
            // and private protected methods set neither flag here.
            isProtected = method.IsFamily;
            isInternal = method.IsAssembly;
            isPublic = method.IsPublic;

            // analyze virtuals
            isAbstract = method.IsAbstract;
            isVirtual = method.IsVirtual;
            isFinal = method.IsFinal;

            // analyze static
            isStatic = method.IsStatic;

            // analyze constructor
            isConstructor = method.IsConstructor;

            // analise parameters type 
            foreach (ParameterInfo param in method.GetParameters())
            {
                parameters.Add(new AnalyzedParameter(param));
            }
        }

        /// <summary>
        /// Returns IL code of this method.
        /// </summary>
        public string GetILCode()
        {
            // A new reader is built on every call, so the IL is decoded again each time.
            MethodBodyReader mbReader = new MethodBodyReader(this.Method);
            return mbReader.GetBodyCode();
        }

        public List<string> GetCalls()
        {
            List<string> calls = new List<string>();
            string code = GetILCode();

            // index starts at -1 so the first search begins at offset 0, and each later search
            // starts one past the last hit, so the loop always advances.
            int index = -1, nextIndex = 0;
            while (true)
            {
                // Only callvirt instructions are counted, found by a plain substring match on the
                // whole IL text.
                index = code.IndexOf("callvirt", index + 1);
                if (index == -1)
                {
                    break;
                }
                // The instruction's line runs from the match up to the next newline.
                nextIndex = code.IndexOf("\n", index + 1);
                string call = code.Substring(index, nextIndex - index);
                String[] words = call.Split(new char[] { ' ' });


                // Takes the third and fourth space-separated tokens of that line, so a line
                // "callvirt a b c" gives "b <- c".
                calls.Add(words[2] + " <- " + words[3]);
            }
            return calls;
        }
    }
}
