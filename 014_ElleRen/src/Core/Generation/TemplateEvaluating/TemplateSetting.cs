/*
 * TemplateSetting is a named, typed setting that holds its value as a string. IsTrue treats the
 * value as a boolean flag.
 */
using System;

namespace ElleRen.Core.Generation.TemplateEvaluating
{
    public class TemplateSetting
    {
        /// <summary>
        /// IsTrue compares Value against this string.
        /// </summary>
        public const string True = "True";

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private TemplateSettingType type;
        public TemplateSettingType Type
        {
            get { return type; }
            set { type = value; }
        }

        private string value;
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public TemplateSetting()
        {

        }

        public TemplateSetting(string name, TemplateSettingType type, string value)
        {
            this.name = name;
            this.type = type;
            this.value = value;
        }

        public bool IsTrue()
        {
            // String equality is ordinal and case-sensitive, so "true", "TRUE" or a null value all
            // give false.
            return Value == True;
        }
    }
}
