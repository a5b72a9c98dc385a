/*
 * Turns a list of diagram items into C# source text. Generate hands the items to
 * ObjectStructureGenerator, then walks the resulting packages in order. For each package it opens
 * a namespace block and sends each type to a class, struct, enum or interface writer, chosen by
 * its runtime kind; any other kind is skipped. Every writer appends to the one shared
 * StringBuilder, so the output follows package and type order, and ModifierToString turns access
 * levels into keywords. Types are written unindented, and method bodies are left empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ElleRen.Core.Projecting;
using ElleRen.Generating.ObjectStructureGenerating;

namespace ElleRen.Generating
{
    public class CSharpGenerator : Generator
    {
        public CSharpGenerator()
        {
        }

        public override string Generate(List<AbstractDiagramItem> items)
        {
            // Items is set first because the structure generator below is built from this
            // property, not from the parameter.
            Items = items;

            StringBuilder sb = new StringBuilder();

            ObjectStructureGenerator osg = new ObjectStructureGenerator(Items);

            ObjectStructure os = osg.Generate();

            // Each package gets one namespace block; a package with no types still produces an
            // empty namespace with braces.
            foreach (Package package in os.Packages)
            {
                sb.Append("namespace ");
                sb.AppendLine(package.Name);
                sb.AppendLine("{");

                foreach (Entity entity in package.Types)
                {
                    
                    // The if/else chain picks at most one writer per entity, and an entity
                    // matching none of the four kinds adds no text. The interface case passes the
                    // plain Entity, since GenerateInterface reads only Entity members.
                    if (entity is Class)
                    {
                        GenerateClass(sb, (Class)entity);
                    }
                    else if (entity is Enumeration)
                    {
                        GenerateEnumeration(sb, (Enumeration)entity);
                    }
                    else if (entity is Structure)
                    {
                        GenerateStructure(sb, (Structure)entity);
                    }
                    else if (entity is Interface)
                    {
                        GenerateInterface(sb, entity);
                    }
                }
                sb.AppendLine("}");
            }

            return sb.ToString();
        }

   

        /// <summary>
        /// Writes a struct with no base list, then its attributes and methods in collection order.
        /// Private attributes become plain fields; any other access level becomes a private backing
        /// field, named with a leading underscore, plus a property of that access level. Unlike
        /// GenerateClass, attribute values are not written as initialisers.
        /// </summary>
        private void GenerateStructure(StringBuilder sb, Structure cls)
        {
            sb.Append(ModifierToString(cls.Modifier));
            sb.Append(" ");
            sb.Append("struct");
            sb.Append(" ");
            sb.Append(cls.Name);
            sb.AppendLine();
            sb.AppendLine("{");
            foreach (Attribute attribute in cls.Attributes)
            {
                if (attribute.Modifier == Modifiers.Private)
                {
                    sb.Append(ModifierToString(attribute.Modifier));
                    sb.Append(" ");
                    // A null, empty or whitespace-only type falls back to object, so every field
                    // declaration has a type.
                    if (String.IsNullOrEmpty(attribute.Type) || attribute.Type.Trim() == "")
                    {
                        sb.Append("object");
                    }
                    else
                    {
                        sb.Append(attribute.Type);
                    }
                    sb.Append(" ");
                    sb.Append(attribute.Name);
                    sb.AppendLine(";");
                }
                else
                {
                    // For a public attribute Count of type int, this produces private int _Count;
                    // followed by public int Count, whose getter and setter use _Count.
                    string fieldName = "_" + attribute.Name;
                    sb.Append("private");
                    sb.Append(" ");
                    if (String.IsNullOrEmpty(attribute.Type) || attribute.Type.Trim() == "")
                    {
                        sb.Append("object");
                    }
                    else
                    {
                        sb.Append(attribute.Type);
                    }
                    sb.Append(" ");
                    sb.Append(fieldName);
                    sb.AppendLine(";");

                    sb.Append(ModifierToString(attribute.Modifier));
                    sb.Append(" ");
                    if (String.IsNullOrEmpty(attribute.Type) || attribute.Type.Trim() == "")
                    {
                        sb.Append("object");
                    }
                    else
                    {
                        sb.Append(attribute.Type);
                    }
                    sb.Append(" ");
                    sb.AppendLine(attribute.Name);
                    sb.AppendLine("{");
                    sb.Append("get { return ");
                    sb.Append(fieldName);
                    sb.AppendLine("; }");
                    sb.Append("set { ");
                    sb.Append(fieldName);
                    sb.AppendLine(" = value; }");
                    sb.AppendLine("}");
                    sb.AppendLine();
                }
            }
            sb.AppendLine();
            foreach (Method method in cls.Methods)
            {
                sb.Append(ModifierToString(method.Modifier));
                sb.Append(" ");
                // Only a null or empty return type becomes void; any other value is copied
                // verbatim.
                if (String.IsNullOrEmpty(method.ReturnType))
                {
                    sb.Append("void");
                }
                else
                {
                    sb.Append(method.ReturnType);
                }
                sb.Append(" ");
                sb.Append(method.Name);
                sb.Append("(");
                // Each parameter is followed by a comma and space; the separator after the last
                // one is trimmed below.
                foreach (MethodParameter parameter in method.Parameters)
                {
                    if (String.IsNullOrEmpty(parameter.Type) || parameter.Type.Trim() == "")
                    {
                        sb.Append("object");
                    }
                    else
                    {
                        sb.Append(parameter.Type);
                    }
                    sb.Append(" ");
                    sb.Append(parameter.Name);
                    sb.Append(", ");
                }
                // Removes the last two characters, so "(int a, string b, " becomes "(int a, string
                // b". The step is skipped when there are no parameters, so the opening parenthesis
                // is not removed.
                if (method.Parameters.Count > 0)
                {
                    sb.Remove(sb.Length - 2, 2);
                }
                sb.AppendLine(")");
                // The body is written empty; nothing inside a method is generated.
                sb.AppendLine("{");

                sb.AppendLine("}");
                sb.AppendLine();
            }

            sb.AppendLine("}");
        }

        /// <summary>
        /// Writes an enum whose member names come from the attributes. Each member ends with a
        /// comma, which C# also accepts after the last member.
        /// </summary>
        private void GenerateEnumeration(StringBuilder sb, Enumeration enumeration)
        {
            sb.Append(ModifierToString(enumeration.Modifier));
            sb.Append(" ");
            sb.Append("enum");
            sb.Append(" ");
            sb.Append(enumeration.Name);
            sb.AppendLine();
            sb.AppendLine("{");

            foreach (Attribute attribute in enumeration.Attributes) 
            {
                sb.Append(" ");
                sb.Append(attribute.Name);
                // A non-empty Value becomes an explicit member value, so Red with Value 1 gives
                // Red = 1,; without one, the compiler numbers the member.
                if (!String.IsNullOrEmpty(attribute.Value))
                {
                    sb.Append(" = ");
                    sb.Append(attribute.Value);
                }
                sb.AppendLine(",");
            }

            sb.AppendLine();
            sb.AppendLine("}");
        }

        /// <summary>
        /// Writes an interface with at most one base, taken from SuperClass when it is set.
        /// </summary>
        private void GenerateInterface(StringBuilder sb, Entity iface)
        {
            sb.Append(ModifierToString(iface.Modifier));
            sb.Append(" ");
            sb.Append("interface");
            sb.Append(" ");
            sb.Append(iface.Name);
            if (iface.SuperClass != null)
            {
                sb.Append(" : ");
                sb.Append(iface.SuperClass.Name);
            }
            sb.AppendLine();
            sb.AppendLine("{");

            // Attributes become auto-property signatures with get; and set;, using the same object
            // fallback for a missing type; their access modifiers are not written.
            foreach (Attribute attribute in iface.Attributes) 
            {
                sb.Append(" ");
                if (String.IsNullOrEmpty(attribute.Type) || attribute.Type.Trim() == "")
                {
                    sb.Append("object");
                }
                else
                {
                    sb.Append(attribute.Type);
                }
                sb.Append(" ");
                sb.Append(attribute.Name);
                sb.Append(" {");
                sb.Append("get;");
                sb.Append("set;");
                sb.AppendLine("}");
            }

            sb.AppendLine();
            // Method signatures get no access modifier and end with a semicolon instead of a body,
            // as interface member syntax requires.
            foreach (Method method in iface.Methods)
            {
                if (String.IsNullOrEmpty(method.ReturnType))
                {
                    sb.Append("void");
                }
                else
                {
                    sb.Append(method.ReturnType);
                }
                sb.Append(" ");
                sb.Append(method.Name);
                sb.Append("(");
                foreach (MethodParameter parameter in method.Parameters)
                {
                    if (String.IsNullOrEmpty(parameter.Type) || parameter.Type.Trim() == "")
                    {
                        sb.Append("object");
                    }
                    else
                    {
                        sb.Append(parameter.Type);
                    }
                    sb.Append(" ");
                    sb.Append(parameter.Name);
                    sb.Append(", ");
                }
                if (method.Parameters.Count > 0)
                {
                    sb.Remove(sb.Length - 2, 2);
                }
                sb.AppendLine(");");
            }

            sb.AppendLine("}");
        }

        /// <summary>
        /// Works like GenerateStructure, but adds a base after a colon when SuperClass is set and
        /// writes non-empty attribute values as field initialisers.
        /// </summary>
        private void GenerateClass(StringBuilder sb, Class cls)
        {
            sb.Append(ModifierToString(cls.Modifier));
            sb.Append(" ");
            sb.Append("class");
            sb.Append(" ");
            sb.Append(cls.Name);
            if (cls.SuperClass != null)
            {
                sb.Append(" : ");
                sb.Append(cls.SuperClass.Name);
            }
            sb.AppendLine();
            sb.AppendLine("{");
            foreach (Attribute attribute in cls.Attributes)
            {
                if (attribute.Modifier == Modifiers.Private)
                {
                    sb.Append(ModifierToString(attribute.Modifier));
                    sb.Append(" ");
                    if (String.IsNullOrEmpty(attribute.Type) || attribute.Type.Trim() == "")
                    {
                        sb.Append("object");
                    }
                    else
                    {
                        sb.Append(attribute.Type);
                    }
                    sb.Append(" ");
                    sb.Append(attribute.Name);
                    // A non-empty Value becomes an initialiser. If double.TryParse accepts it, it
                    // is written as is, so 3.5 gives = 3.5; otherwise it is wrapped in double
                    // quotes, so abc gives = "abc".
                    if (!String.IsNullOrEmpty(attribute.Value))
                    {
                        sb.Append(" = ");
                        double value;
                        // TryParse uses the current culture's number format, so which values count
                        // as numeric depends on that culture.
                        if (double.TryParse(attribute.Value, out value))
                        {
                            sb.Append(attribute.Value);
                        }
                        else
                        {
                            sb.Append("\"");
                            sb.Append(attribute.Value);
                            sb.Append("\"");
                        }
                    }
                    sb.AppendLine(";");
                }
                else
                {
                    // For non-private attributes the initialiser is placed on the underscore
                    // backing field, not on the property.
                    string fieldName = "_" + attribute.Name;
                    sb.Append("private");
                    sb.Append(" ");
                    if (String.IsNullOrEmpty(attribute.Type) || attribute.Type.Trim() == "")
                    {
                        sb.Append("object");
                    }
                    else
                    {
                        sb.Append(attribute.Type);
                    }
                    sb.Append(" ");
                    sb.Append(fieldName);
                    if (!String.IsNullOrEmpty(attribute.Value))
                    {
                        sb.Append(" = ");
                        double value;
                        if (double.TryParse(attribute.Value, out value))
                        {
                            sb.Append(attribute.Value);
                        }
                        else
                        {
                            sb.Append("\"");
                            sb.Append(attribute.Value);
                            sb.Append("\"");
                        }
                    }
                    sb.AppendLine(";");

                    sb.Append(ModifierToString(attribute.Modifier));
                    sb.Append(" ");
                    if (String.IsNullOrEmpty(attribute.Type) || attribute.Type.Trim() == "")
                    {
                        sb.Append("object");
                    }
                    else
                    {
                        sb.Append(attribute.Type);
                    }
                    sb.Append(" ");
                    sb.AppendLine(attribute.Name);
                    sb.AppendLine("{");
                    sb.Append("get { return ");
                    sb.Append(fieldName);
                    sb.AppendLine("; }");
                    sb.Append("set { ");
                    sb.Append(fieldName);
                    sb.AppendLine(" = value; }");
                    sb.AppendLine("}");
                    sb.AppendLine();
                }
            }
            sb.AppendLine();
            foreach (Method method in cls.Methods)
            {
                sb.Append(ModifierToString(method.Modifier));
                sb.Append(" ");
                if (String.IsNullOrEmpty(method.ReturnType))
                {
                    sb.Append("void");
                }
                else
                {
                    sb.Append(method.ReturnType);
                }
                sb.Append(" ");
                sb.Append(method.Name);
                sb.Append("(");
                foreach (MethodParameter parameter in method.Parameters)
                {
                    if (String.IsNullOrEmpty(parameter.Type) || parameter.Type.Trim() == "")
                    {
                        sb.Append("object");
                    }
                    else
                    {
                        sb.Append(parameter.Type);
                    }
                    sb.Append(" ");
                    sb.Append(parameter.Name);
                    sb.Append(", ");
                }
                if (method.Parameters.Count > 0)
                {
                    sb.Remove(sb.Length - 2, 2);
                }
                sb.AppendLine(")");
                sb.AppendLine("{");

                sb.AppendLine("}");
                sb.AppendLine();
            }

            sb.AppendLine("}");
        }

        /// <summary>
        /// Maps Package to internal, the C# keyword for assembly-wide access. Any value outside the
        /// four cases returns an empty string, which leaves only the following space before the
        /// type keyword.
        /// </summary>
        private string ModifierToString(Modifiers modifiers)
        {
            switch (modifiers)
            {
                case Modifiers.Private:
                    return "private";
                case Modifiers.Protected:
                    return "protected";
                case Modifiers.Package:
                    return "internal";
                case Modifiers.Public:
                    return "public";
            }
            return "";
        }
    }
}
