/*
 * A UML timing diagram kind identified only by its fixed TypeName key; construction, with or
 * without an explicit id, is left wholly to UmlDiagram.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Rules;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    [Serializable]
    public class UmlTimingDiagram : UmlDiagram
    {
        /// <summary>
        /// Takes no owner.
        /// </summary>
        protected UmlTimingDiagram()
        {
        }
        public override string TypeName { get { return "uml-timing"; } }
        public UmlTimingDiagram(IDiagramOwner owner)
            : base(owner)
        {

        }
        public UmlTimingDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
        }
    }
}
