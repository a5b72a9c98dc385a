/*
 * The UML deployment diagram kind: a fixed TypeName key and constructors that pass the owner and
 * an optional id straight to UmlDiagram.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Presentation;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    [Serializable]
    public class UmlDeploymentDiagram : UmlDiagram
    {
        protected UmlDeploymentDiagram()
        {
        }

        /// <summary>
        /// Returns a constant key, the same for every instance.
        /// </summary>
        public override string TypeName { get { return "uml-deployment"; } }
        public UmlDeploymentDiagram(IDiagramOwner owner)
            : base(owner)
        {
        }
        public UmlDeploymentDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
        }
        
    }
}
