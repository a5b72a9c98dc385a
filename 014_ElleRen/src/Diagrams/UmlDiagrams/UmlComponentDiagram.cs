using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Rules;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Diagrams.UmlDiagrams
{
    [Serializable]
    public class UmlComponentDiagram : UmlDiagram
    {
        /// <summary>
        /// This key identifies UML component diagrams by type.
        /// </summary>
        public override string TypeName { get { return "uml-component"; } }
        public UmlComponentDiagram(Model model)
            : base(model)
        {

        }
        public UmlComponentDiagram(Model model, string id)
            : base(model, id)
        {
        }
    }
}
