using System;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// An action of a state (entry, exit, do or an event's name) and its behavior: free text, or a
    /// behavior element of the model that it references.
    /// </summary>
    [Serializable]
    public class UmlStateAction : Fields.UmlField
    {
        public UmlStateAction(string name, string behavior)
        {
            Uid = NewUid("sa");
            Name = name;
            Behavior = behavior;
        }

        public UmlStateAction(string name, IUmlBehavior behaviorReference)
        {
            Uid = NewUid("sa");
            Name = name;
            BehaviorReference = behaviorReference;
        }

        public override string TypeName => "state-action";

        public string Behavior { get; set; }

        public IUmlBehavior BehaviorReference { get; set; }

        /// <summary>
        /// "name / behavior", as the state shows it.
        /// </summary>
        public string GetActionString() => Name + " / " + (BehaviorReference != null ? BehaviorReference.ToString() : Behavior);

        public override string ToString() => GetActionString();

        /// <summary>
        /// Sets the action from its text as GetActionString writes it ("entry / behavior"); without a "/"
        /// the whole text is the name and the behavior is empty.
        /// </summary>
        public void ParseIn(string text)
        {
            string[] parts = (text ?? "").Split(new[] { '/' }, 2);
            Name = parts[0].Trim();
            Behavior = parts.Length > 1 ? parts[1].Trim() : "";
            BehaviorReference = null;
        }
    }
}
