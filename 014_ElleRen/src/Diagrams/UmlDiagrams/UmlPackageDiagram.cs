/*
 * A UML package diagram kind; it adds only its fixed TypeName key, and each constructor forwards
 * to UmlDiagram.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Rules;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    [Serializable]
    public class UmlPackageDiagram : UmlDiagram
    {
        protected UmlPackageDiagram()
        {
        }
        public override string TypeName { get { return "uml-package"; } }
        public UmlPackageDiagram(IDiagramOwner owner)
            : base(owner)
        {
        }
        /// <summary>
        /// Also forwards the given id.
        /// </summary>
        public UmlPackageDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
        }
    }
}
