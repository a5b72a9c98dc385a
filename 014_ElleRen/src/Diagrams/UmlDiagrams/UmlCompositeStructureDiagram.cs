/*
 * Declares the UML composite structure diagram kind, distinguished only by its fixed TypeName key;
 * construction is left entirely to UmlDiagram.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Presentation;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    [Serializable]
    public class UmlCompositeStructureDiagram : UmlDiagram
    {
        /// <summary>
        /// Takes no owner and does nothing itself.
        /// </summary>
        protected UmlCompositeStructureDiagram()
        {
        }
        public override string TypeName { get { return "uml-composite-structure"; } }
        public UmlCompositeStructureDiagram(IDiagramOwner owner)
            : base(owner)
        {
        }
        public UmlCompositeStructureDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
        }
    }
}
