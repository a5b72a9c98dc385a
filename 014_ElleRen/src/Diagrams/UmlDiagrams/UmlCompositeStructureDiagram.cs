using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Presentation;

namespace ElleRen.Diagrams.UmlDiagrams
{
    [Serializable]
    public class UmlCompositeStructureDiagram : UmlDiagram
    {
        /// <summary>
        /// This key identifies UML composite structure diagrams by type.
        /// </summary>
        public override string TypeName { get { return "uml-composite-structure"; } }
        public UmlCompositeStructureDiagram(Model model)
            : base(model)
        {
        }
        public UmlCompositeStructureDiagram(Model model, string id)
            : base(model, id)
        {
        }
    }
}
