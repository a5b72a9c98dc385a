using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Presentation;

namespace ElleRen.Diagrams.UmlDiagrams
{
    [Serializable]
    public class UmlDeploymentDiagram : UmlDiagram
    {

        /// <summary>
        /// This key identifies UML deployment diagrams by type.
        /// </summary>
        public override string TypeName { get { return "uml-deployment"; } }
        public UmlDeploymentDiagram(Model model)
            : base(model)
        {
        }
        public UmlDeploymentDiagram(Model model, string id)
            : base(model, id)
        {
        }
        
    }
}
