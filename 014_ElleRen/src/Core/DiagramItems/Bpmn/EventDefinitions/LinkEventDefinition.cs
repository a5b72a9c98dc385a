using System;

namespace ElleRen.Core.DiagramItems.Bpmn.EventDefinitions
{
    /// <summary>A link trigger: a throwing and a catching link event of the same name join two parts of a process.</summary>
    [Serializable]
    public class LinkEventDefinition : TextEventDefinition
    {
        public LinkEventDefinition(BpmnEvent owner) : base(owner) { }

        public string Name
        {
            get => Text;
            set => Text = value;
        }

        protected override string Kind => "link";

        public override string GetTypeName() => "Link";
    }
}
