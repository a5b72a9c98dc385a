using System;
using System.Linq;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A template binding drawn as a dependency labelled «bind» with its substitutions, e.g.
    /// "«bind» &lt;T -> int&gt;".
    /// </summary>
    [Serializable]
    public class ConcreteUmlTemplateBinding : ConcreteUmlDependency<UmlTemplateBinding>
    {
        protected ConcreteUmlTemplateBinding()
        {
        }

        public ConcreteUmlTemplateBinding(UmlTemplateBinding item) : base(item)
        {
        }

        public override string GetRelationText()
        {
            var substitutions = ModelElement.Substitutions;
            return "«bind»" + (substitutions.Count == 0 ? "" : " <" + string.Join(", ", substitutions.Select(x => x.ToString())) + ">");
        }
    }
}
