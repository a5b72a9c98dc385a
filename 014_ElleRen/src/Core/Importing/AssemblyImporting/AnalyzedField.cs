/*
 * Records a field's name and the short name of its type, taken either from reflection or from
 * supplied strings.
 */
using System;
using System.Reflection.Emit;
using System.Reflection;

namespace ElleRen.Importing.AssemblyImporting
{
    public class AnalyzedField
    {
        string name;
        FieldInfo field;
        string type;


        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public FieldInfo Field
        {
            get { return this.field; }
            private set { this.field = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// None of the constructors set these access and static flags, so they stay false unless a
        /// caller assigns them.
        /// </summary>
        public bool IsStatic { get; set; }

        public bool IsPublic { get; set; }

        public bool IsPrivate { get; set; }

        public bool IsProtected { get; set; }

        public bool IsInternal { get; set; }

        public AnalyzedField(string name)
        {
            this.name = name;
        }

        public AnalyzedField(string name, string type)
        {
            this.name = name;
            this.type = type;
        }

        public AnalyzedField(FieldInfo field)
        {
            name = field.Name;
            // Type.Name omits the namespace, so a field of type List<int> is recorded as "List`1".
            type = field.FieldType.Name;
            this.field = field;
        }
    }
}
