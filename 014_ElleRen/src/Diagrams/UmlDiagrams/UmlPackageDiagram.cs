using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Rules;

namespace ElleRen.Diagrams.UmlDiagrams
{
    [Serializable]
    public class UmlPackageDiagram : UmlDiagram
    {
        /// <summary>
        /// This key identifies UML package diagrams by type.
        /// </summary>
        public override string TypeName { get { return "uml-package"; } }
        public UmlPackageDiagram(Model model)
            : base(model)
        {
        }
        public UmlPackageDiagram(Model model, string id)
            : base(model, id)
        {
        }
    }
}
