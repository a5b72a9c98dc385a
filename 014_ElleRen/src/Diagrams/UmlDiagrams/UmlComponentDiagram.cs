/*
 * A UML component diagram kind whose only own content is its fixed TypeName key; all three
 * constructors forward to UmlDiagram unchanged.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Rules;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    [Serializable]
    public class UmlComponentDiagram : UmlDiagram
    {
        protected UmlComponentDiagram()
        {
        }
        public override string TypeName { get { return "uml-component"; } }
        public UmlComponentDiagram(IDiagramOwner owner)
            : base(owner)
        {

        }
        /// <summary>
        /// Same as the owner constructor, plus an id handed to the base.
        /// </summary>
        public UmlComponentDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
        }
    }
}
