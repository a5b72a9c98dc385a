/*
 * Abstract serializable base for analysis items that hold a name, path, virtual flag and language.
 * Setting Language also records the language's Id in a serialized field, while the language object
 * itself is excluded from serialization.
 */
using System;

namespace ElleRen.Core.Projecting.SourceCodeAnalysis
{
    [Serializable]
    public abstract class SourceCodeAnalysisItem
    {
        public string Name {get; set;}
        public string Path {get; set;}
        public bool IsVirtual { get; set; }

        private string languageId = null;

        [NonSerialized]
        private SourceCodeLanguage language = null;
        public SourceCodeLanguage Language
        {
            get
            {
                return language;
            }
            set
            {
                if (value == null)
                    languageId = null;
                else
                    languageId = value.Id;

                language = value;
            }
        }
    }
}
