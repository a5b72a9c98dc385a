/*
 * Base renderer that turns a model element into the fast editor's text. Build joins the stereotype
 * lines, then the name line, then whatever BuildOther adds, always in that order. Subclasses
 * override the three pieces to change a section, and an element with nothing extra gets just
 * stereotypes and name.
 */
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System;
using System.Linq;
using System.Text;

namespace ElleRen.FastEditor.ElementBuilders
{
    class ElementBuilder
    {
        private IModelElement element;
        public IModelElement Element { get { return element; } set { element = value; } }

        public ElementBuilder(IModelElement element)
        {
            this.element = element;
        }

        public virtual string Build()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(BuildStereotypes());
            sb.Append(BuildName());
            sb.Append(BuildOther());

            return sb.ToString();
        }

        protected virtual string BuildName()
        {
            return element.Name + Environment.NewLine;
        }

        protected virtual string BuildStereotypes()
        {
            StringBuilder sb = new StringBuilder();
            // Requires the element to implement IStereotypable, because the cast throws otherwise;
            // each stereotype becomes its own line, such as "<<entity>>".
            foreach (Stereotype stereotype in ((IStereotypable)element).Stereotypes)
            {
                sb.Append("<<");
                sb.Append(stereotype);
                sb.AppendLine(">>");
            }
            return sb.ToString();
        }

        protected virtual string BuildOther()
        {
            return "";
        }
    }
}
