/*
 * Produces template source text by joining each element's own GetSourceCode output in list order.
 */
using System.Collections.Generic;
using System.Text;
using ElleRen.Controls.TemplateEditor.Elements;

namespace ElleRen.Forms.Templates.SourceCode
{
    public class TemplateBuilder
    {
        List<TemplateElement> elements = new List<TemplateElement>();

        public TemplateBuilder(List<TemplateElement> elements)
        {
            this.elements = elements;    
        }

        public string Build()
        {
            StringBuilder sb = new StringBuilder();
            // No separators are added, so elements must carry their own whitespace; an empty list
            // yields an empty string.
            foreach (TemplateElement element in elements)
            {
                sb.Append(element.GetSourceCode());
            }

            return sb.ToString();
        }
    }
}
