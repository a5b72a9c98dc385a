/*
 * Refers to a document by name alone. IncludePartElement.Load builds one from the include-ref
 * attribute it reads, and ReferenceName holds that string.
 */
using GarreTix.Common.TextRendering.TemplateElements;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Generation.Documentation
{
    public class SimDocumentReference : IDocument
    {
        public string ReferenceName
        {
            get { return referenceName; }
            set { referenceName = value; }
        }
        public string Name { get; set; }

        private string referenceName; 

        public SimDocumentReference(string referenceName)
        {
            this.referenceName = referenceName;
        }
    }
}
