/*
 * BuiltInTypes holds the type names used by the template command model as plain strings, such as
 * the strings assigned to ReturnType. Each field's value matches its own field name. The fields
 * are static readonly strings rather than const, so they are read at run time and cannot be used
 * in switch case labels or attribute arguments.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Management;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Generation.TemplateEvaluating.Commands
{
    public class BuiltInTypes
    {
        public static readonly string None = "None";
        public static readonly string Name = "Name";
        public static readonly string Command = "Command";
        public static readonly string Object = "Object";
        public static readonly string String = "String";
        public static readonly string Boolean = "Boolean";
        public static readonly string Number = "Number";
        public static readonly string DateTime = "DateTime";
        public static readonly string Enumeration = "Enumeration";
        public static readonly string FormattedText = "FormattedText";
        public static readonly string Image = "Image";
        public static readonly string Type = "Type";
   }
}
