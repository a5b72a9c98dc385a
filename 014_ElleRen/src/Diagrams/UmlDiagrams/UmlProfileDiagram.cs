/*
 * A UML diagram type with the type name "uml-profile"; its constructors add nothing, so the naming
 * comes from UmlDiagram.
 */
using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    [Serializable]
    public class UmlProfileDiagram : UmlDiagram
    {
        protected UmlProfileDiagram()
        {
        }
        public override string TypeName
        {
            get { return "uml-profile"; }
        }

        public UmlProfileDiagram(IDiagramOwner owner)
            : base(owner) 
        {
        }

        public UmlProfileDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
        }
    }
}
