/*
 * The UML sequence diagram kind, set apart only by its fixed TypeName key; the constructors add
 * nothing to UmlDiagram's.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Presentation;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    [Serializable]
    public class UmlSequenceDiagram : UmlDiagram
    {
        protected UmlSequenceDiagram()
        {
        }
        public override string TypeName { get { return "uml-sequence"; } }
        public UmlSequenceDiagram(IDiagramOwner owner)
            : base(owner)
        {

        }
        /// <summary>
        /// Forwards the owner and id together.
        /// </summary>
        public UmlSequenceDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
        }
    }
}
