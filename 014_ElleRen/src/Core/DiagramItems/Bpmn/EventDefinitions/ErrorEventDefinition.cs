/*
 * An error trigger. Error is another name for the inherited Item, and "error" is the kind that
 * Save writes and EventDefinition.Load matches.
 */
using System;

namespace ElleRen.Core.DiagramItems.Bpmn.EventDefinitions
{
    /// <summary>An error trigger: the error that is thrown or caught.</summary>
    [Serializable]
    public class ErrorEventDefinition : ReferenceEventDefinition<BpmnError>
    {
        public ErrorEventDefinition(BpmnEvent owner) : base(owner) { }

        public BpmnError Error
        {
            get => Item;
            set => Item = value;
        }

        protected override string Kind => "error";

        public override string GetTypeName() => "Error";
    }
}
