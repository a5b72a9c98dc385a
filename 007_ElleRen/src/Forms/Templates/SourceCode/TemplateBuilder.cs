/*
 * Turns a list of template editor elements back into template source text. Each element's
 * GetSourceCode output is joined in list order with no separator, and an empty list yields an
 * empty string.
 */
using System.Collections.Generic;
using System.Text;
using ElleRen.Controls.TemplateEditor.Elements;
using ElleRen.Core.Generation.Documentation.TemplateElements;
using TemplateElement = ElleRen.Controls.TemplateEditor.Elements.TemplateElement;

namespace ElleRen.Forms.Templates.SourceCode
{
    public class TemplateBuilder
    {
        private List<TemplateElement> elements = new List<TemplateElement>();

        public TemplateBuilder(List<TemplateElement> elements)
        {
            // The caller's list is kept as given, so later changes to it show up in Build.
            this.elements = elements;
        }

        public string Build()
        {
            StringBuilder builder = new StringBuilder();

            foreach (TemplateElement element in elements)
            {
                builder.Append(element.GetSourceCode());
            }
            return builder.ToString();
        }
    }
}
