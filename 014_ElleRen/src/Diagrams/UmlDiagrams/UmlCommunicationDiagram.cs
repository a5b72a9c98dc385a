/*
 * A UML communication diagram kind, identified only by its fixed TypeName key; every constructor
 * just forwards to UmlDiagram and sets nothing here.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Rules;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    [Serializable]
    public class UmlCommunicationDiagram : UmlDiagram
    {
        protected UmlCommunicationDiagram()
        {
        }
        public override string TypeName { get { return "uml-communication"; } }
        public UmlCommunicationDiagram(IDiagramOwner owner)
            : base(owner)
        {

        }
        /// <summary>
        /// Passes the given id through to UmlDiagram as well.
        /// </summary>
        public UmlCommunicationDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
        }
    }
}
