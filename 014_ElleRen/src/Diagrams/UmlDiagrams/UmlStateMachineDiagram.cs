using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Rules;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    [Serializable]
    public class UmlStateMachineDiagram : UmlDiagram
    {
        protected UmlStateMachineDiagram()
        {
        }
        /// <summary>
        /// The key is "uml-statechart", which differs from the class name.
        /// </summary>
        public override string TypeName { get { return "uml-statechart"; } }
        public UmlStateMachineDiagram(IDiagramOwner owner)
            : base(owner)
        {

        }
        public UmlStateMachineDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
        }

        /// <summary>
        /// The state machine that the diagram is nested in, which owns the states drawn on it; null
        /// for a diagram that stands in a folder.
        /// </summary>
        public IModelElement StateMachineModel
        {
            get { return Owner as IModelElement; }
        }

        /// <summary>What the diagram's state machine is: a behaviour, a protocol or a submachine.</summary>
        public StateMachineKind Kind { get; set; }

        protected override void SaveOtherAttributes(System.Xml.XmlTextWriter xw)
        {
            base.SaveOtherAttributes(xw);
            if (Kind != StateMachineKind.Behavior) xw.WriteAttributeString("kind", Kind.ToString());
        }

        protected override void LoadOtherData(System.Xml.Linq.XElement elem)
        {
            base.LoadOtherData(elem);
            if (Enum.TryParse((string)elem.Attribute("kind"), out StateMachineKind kind)) Kind = kind;
        }
    }
}
