using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Rules;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Diagrams.UmlDiagrams
{
    [Serializable]
    public class UmlStateMachineDiagram : UmlDiagram
    {
        /// <summary>
        /// The key is "uml-statechart", which differs from the class name.
        /// </summary>
        public override string TypeName { get { return "uml-statechart"; } }
        public UmlStateMachineDiagram(Model model)
            : base(model)
        {

        }
        public UmlStateMachineDiagram(Model model, string id)
            : base(model, id)
        {
        }
    }
}
