/*
 * Answers template queries about the attribute being iterated, which can be either a UML class
 * attribute or an ERD entity attribute. The template processor stores that item under the name
 * "Attribute". EvaluateCondition answers yes/no commands and Evaluate answers text commands. Both
 * try the UML cast first and then the ERD cast, and each kind has its own set of commands. An
 * unknown command, or an item of neither kind, yields false or an empty string. For UML
 * attributes, the type length and the bare type name are both cut out of the single type name
 * string.
 */
using System;
using ElleRen.Core.DiagramItems.ErdItems;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Generation.Templates.Functions
{
    internal class AttributeFunctions
    {
        public static bool EvaluateCondition(ProcessingContext context, string command)
        {
            // The cast yields null for an ERD attribute or a missing item, so the UML branch is
            // skipped for those.
            UmlAttribute umlAttribute = context.GetIteratedItem("Attribute") as UmlAttribute;
            if (umlAttribute != null)
            {
                switch (command)
                {
                    case "HasDefaultValue":
                        return !String.IsNullOrEmpty(umlAttribute.DefaultValue);
                    case "IsStatic":
                        return umlAttribute.IsStatic;
                    case "IsVirtual":
                        return umlAttribute.IsVirtual;
                    case "IsAbstract":
                        return umlAttribute.IsAbstract;
                    case "HasTypeLength":
                        // A UML attribute has no separate size field, so the size is parsed out of
                        // the type name. "int" has no parenthesis and gives "", so the answer is
                        // false.
                        return !String.IsNullOrEmpty(GetAttributeTypeLength(umlAttribute));
                }
            }

            // A UML attribute given an ERD-only command such as IsNullable reaches this point too,
            // but this cast then fails and the method returns false.
            ErdEntityAttribute erdAttribute = context.GetIteratedItem("Attribute") as ErdEntityAttribute;
            if (erdAttribute != null)
            {
                switch (command)
                {
                    case "IsNullable":
                        return erdAttribute.IsNullable;
                    case "IsPrimaryKey":
                        return erdAttribute.IsPrimaryKey;
                    case "IsForeignKey":
                        return erdAttribute.IsForeignKey;
                    case "HasDefaultValue":
                        return !String.IsNullOrEmpty(erdAttribute.DefaultValue);
                    case "HasTypeLength":
                        return !String.IsNullOrEmpty(erdAttribute.TypeSize);
                    case "HasDescription":
                        return !String.IsNullOrEmpty(erdAttribute.Description);
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the parenthesised part of the type name, with the parentheses kept. For
        /// "varchar(50)", p1 is 7 and p2 is 10 + 1 = 11, so the result is Substring(7, 4) = "(50)".
        /// With no "(", both ends become the length and the result is "".
        /// </summary>
        private static String GetAttributeTypeLength(UmlAttribute att)
        {
            if (att == null)
            {
                return "";
            }

            int p1 = att.Type.Name.IndexOf("(");
            if (p1 == -1)
                p1 = att.Type.Name.Length;

            // Adding 1 turns LastIndexOf's -1 into 0, so a value of 0 means no ")" was found. When
            // there is a ")", the +1 makes the cut include it.
            int p2 = att.Type.Name.LastIndexOf(")") + 1;
            if (p2 == 0)
                p2 = att.Type.Name.Length;

            String typeSize = att.Type.Name.Substring(p1, p2 - p1).Trim();
            return typeSize;
        }

        private static String GetAttributeTypeName(UmlAttribute att)
        {
            if (att == null)
            {
                return "";
            }

            int p1 = att.Type.Name.IndexOf("(");
            if (p1 == -1)
                p1 = att.Type.Name.Length;

            int p2 = att.Type.Name.LastIndexOf(")") + 1;
            if (p2 == 0)
                p2 = att.Type.Name.Length;

            // Keeps everything before the first "(": "varchar(50)" gives "varchar", and "int"
            // gives the whole name. The computed p2 is not used here.
            String typeName = att.Type.Name.Substring(0, p1).Trim();
            return typeName;
        }

        /// <summary>
        /// Returns the text for a template command. A command that does not apply to the
        /// attribute's kind gives "".
        /// </summary>
        internal static string Evaluate(ProcessingContext context, string command)
        {
            UmlAttribute umlAttribute = context.GetIteratedItem("Attribute") as UmlAttribute;
            if (umlAttribute != null)
            {
                switch (command)
                {
                    case "Uid":
                        return umlAttribute.Id;
                    case "Visibility":
                        return CommonFunctions.GetVisiblityString(context, umlAttribute.Visibility);
                    case "Name":
                        // Name and Type go through the template settings' adjusters. TypeName and
                        // TypeLength return the raw parsed pieces without adjustment.
                        return context.Processor.Template.Settings.AdjustName(umlAttribute.Name);
                    case "Type":
                        return context.Processor.Template.Settings.AdjustType(umlAttribute.Type.Name);
                    case "TypeLength":
                        return GetAttributeTypeLength(umlAttribute);
                    case "TypeName":
                        return GetAttributeTypeName(umlAttribute);
                    case "DefaultValue":
                        return umlAttribute.DefaultValue;
                    case "Documentation":
                        // UML documentation is stored as RTF and turned into plain text for the
                        // template.
                        return Utils.StringUtils.ConvertRtfToText(umlAttribute.Documentation);
                }
            }

            // ERD attributes keep type and size in separate fields, so no parsing is needed here.
            ErdEntityAttribute erdAttribute = context.GetIteratedItem("Attribute") as ErdEntityAttribute;
            if (erdAttribute != null)
            {
                switch (command)
                {
                    case "Name":
                        return context.Processor.Template.Settings.AdjustName(erdAttribute.Name);
                    case "Type":
                        return context.Processor.Template.Settings.AdjustType(erdAttribute.Type);
                    case "TypeLength":
                        return erdAttribute.TypeSize;
                    case "TypeName":
                        return erdAttribute.Type;
                    case "DefaultValue":
                        return erdAttribute.DefaultValue;
                }
            }

            return "";
        }
    }
}
