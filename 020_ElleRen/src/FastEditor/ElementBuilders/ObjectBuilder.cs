/*
 * Renders a UML object as a "name : classifier" line, followed by a "___" separator and one "name
 * = value" line for each attribute.
 */
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System;
using System.Linq;
using System.Text;

namespace ElleRen.FastEditor.ElementBuilders
{
    class ObjectBuilder : ElementBuilder
    {
        public ObjectBuilder(UmlObject obj) : base(obj) { }

        protected override string BuildName()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Element.Name);
            sb.Append(" : ");
            // A linked classifier's name takes precedence, and the stored ClassifierName text is
            // used only when no reference is set; object "o1" linked to class "Order" gives "o1 :
            // Order".
            if (((UmlObject)Element).ClassifierReference == null)
            {
                sb.Append(((UmlObject)Element).ClassifierName);
            }
            else
            {
                sb.Append(((UmlObject)Element).ClassifierReference.Name);
            }
            sb.AppendLine();
            return sb.ToString();
        }

        protected override string BuildOther()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("___");
            foreach (UmlObjectAttribute attr in ((UmlObject)Element).Attributes)
            {
                // An attribute linked to a class attribute shows that attribute's name; an
                // unlinked one falls back to its own Name.
                if (attr.Attribute != null)
                {
                    sb.Append(attr.Attribute.Name);
                }
                else
                {
                    sb.Append(attr.Name);
                }
                sb.Append(" = ");
                sb.Append(attr.Value);
                sb.AppendLine();
            }
            return sb.ToString();
        }
    }
}
