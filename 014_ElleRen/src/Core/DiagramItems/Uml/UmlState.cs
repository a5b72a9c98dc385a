/*
 * Model side of a state. It holds the state's invariant, its flags, an ordered list of named
 * actions and a lazily created dictionary of source code sets. It saves the invariant, flags and
 * actions as one "state" XML element; SaveDetail does not write the source code sets. Actions
 * change only through the methods here, and these call MarkAsChanged when they change the list,
 * while callers see a read-only view. Each action either references a behavior element, saved by
 * uid, or holds free text. Loading resolves that uid at once, so the link is kept only if the
 * behavior is already in the project.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.SourceCodes;
using ElleRen.ProjectXml;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A state of a state machine: its invariant, its actions (entry, exit, do, events) and the
    /// source code generated for it.
    /// </summary>
    [Serializable]
    public class UmlState : UmlRedefinableElement<ConcreteUmlState>, IUmlState
    {
        /// <summary>
        /// Order matters: it is the order of saving and the order GetActionBehavior searches.
        /// </summary>
        private readonly List<UmlStateAction> actions = new List<UmlStateAction>();
        /// <summary>
        /// Created on first use of SourceCodeSets, given this state and the name "SourceCodeSets".
        /// </summary>
        private NotifyingDictionary<string, SourceCodeSet> sourceCodeSets;

        protected UmlState()
        {
        }

        public UmlState(Project project, string name) : base(project, name)
        {
        }

        public UmlState(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName => "state";

        public string? StateInvariant { get; set; }

        public bool IsComposite { get; set; }

        public bool IsOrthogonal { get; set; }

        /// <summary>
        /// A new state is simple; a loaded one stays simple when the file has no is-simple
        /// attribute.
        /// </summary>
        public bool IsSimple { get; set; } = true;

        public bool IsSubmachineState { get; set; }

        public ReadOnlyCollection<UmlStateAction> Actions => actions.AsReadOnly();

        public NotifyingDictionary<string, SourceCodeSet> SourceCodeSets =>
            sourceCodeSets ??= new NotifyingDictionary<string, SourceCodeSet>(this, nameof(SourceCodeSets));

        /// <summary>
        /// The behavior of the first action with the given name (entry, exit, do ...), or null.
        /// </summary>
        public string GetActionBehavior(string actionName)
        {
            UmlStateAction action = actions.FirstOrDefault(x => x.Name == actionName);
            // A referenced behavior wins over free text: an action holding both returns the
            // behavior's ToString().
            return action == null ? null : action.BehaviorReference?.ToString() ?? action.Behavior;
        }

        /// <summary>Replaces the action of the same name (entry, exit, do ...), or adds it when the state has none.</summary>
        public void SetAction(UmlStateAction action)
        {
            // Matched by name: only the first action with that name is replaced, and any later
            // duplicates stay.
            int index = actions.FindIndex(x => x.Name == action.Name);
            MarkAsChanged();
            if (index < 0)
                actions.Add(action);
            else
                actions[index] = action;
        }

        public void AddAction(UmlStateAction action)
        {
            MarkAsChanged();
            actions.Add(action);
        }

        public void AddActions(IEnumerable<UmlStateAction> newActions)
        {
            MarkAsChanged();
            actions.AddRange(newActions);
        }

        public void SetActions(IEnumerable<UmlStateAction> newActions)
        {
            // MarkAsChanged is still called through AddActions when the list was already empty.
            ClearActions();
            AddActions(newActions);
        }

        public void RemoveAction(UmlStateAction action)
        {
            // Nothing is marked when the action was not in the list.
            if (actions.Remove(action))
                MarkAsChanged();
        }

        public bool InsertAction(int index, UmlStateAction action)
        {
            // An index equal to Count appends. For example, with 3 actions index 3 appends, while
            // index 4 or -1 changes nothing and returns false.
            if (index < 0 || index > actions.Count)
                return false;
            MarkAsChanged();
            actions.Insert(index, action);
            return true;
        }

        public void ClearActions()
        {
            // An empty list is left alone and not marked as changed.
            if (actions.Count == 0)
                return;
            MarkAsChanged();
            actions.Clear();
        }

        public override ConcreteUmlState CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlState(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("state");
            // A null invariant is written as an empty string.
            xw.WriteAttributeString("invariant", StateInvariant ?? "");
            xw.WriteAttributeString("is-composite", SimXmlWriter.BooleanToString(IsComposite));
            xw.WriteAttributeString("is-orthogonal", SimXmlWriter.BooleanToString(IsOrthogonal));
            xw.WriteAttributeString("is-simple", SimXmlWriter.BooleanToString(IsSimple));
            xw.WriteAttributeString("is-submachine-state", SimXmlWriter.BooleanToString(IsSubmachineState));
            foreach (UmlStateAction action in actions)
            {
                xw.WriteStartElement("action");
                xw.WriteAttributeString("name", action.Name);
                // One of the two is saved per action: the uid of a referenced behavior, otherwise
                // the free text.
                if (action.BehaviorReference != null)
                    xw.WriteAttributeString("behavior-ref", action.BehaviorReference.Uid);
                else
                    xw.WriteAttributeString("behavior", action.Behavior);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        /// <summary>
        /// Reads what SaveDetail wrote. A referenced behavior that the project does not hold yet
        /// keeps its name as the action's text.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            XElement stateElem = elem.Element("state");
            if (stateElem == null)
                return;
            StateInvariant = SimXmlReader.GetValue(stateElem.Attribute("invariant"));
            IsComposite = SimXmlReader.GetBoolean(stateElem.Attribute("is-composite"));
            IsOrthogonal = SimXmlReader.GetBoolean(stateElem.Attribute("is-orthogonal"));
            // A missing is-simple attribute means true, matching the default of a new state; the
            // other flags are read with GetBoolean alone.
            IsSimple = stateElem.Attribute("is-simple") == null || SimXmlReader.GetBoolean(stateElem.Attribute("is-simple"));
            IsSubmachineState = SimXmlReader.GetBoolean(stateElem.Attribute("is-submachine-state"));
            // Existing actions are dropped, so loading replaces the list rather than appending to
            // it.
            actions.Clear();
            foreach (XElement actionElem in stateElem.Elements("action"))
            {
                string name = SimXmlReader.GetValue(actionElem.Attribute("name"));
                string behaviorRef = SimXmlReader.GetValue(actionElem.Attribute("behavior-ref"));
                // This gives null when the uid is empty, is not found, or names an element that is
                // not an IUmlBehavior.
                IUmlBehavior behavior = string.IsNullOrEmpty(behaviorRef) ? null : Project?.FindModelElementInAllRepositories(behaviorRef) as IUmlBehavior;
                // Without a resolved behavior, the action is built from the "behavior" attribute
                // instead.
                actions.Add(behavior != null ? new UmlStateAction(name, behavior) : new UmlStateAction(name, SimXmlReader.GetValue(actionElem.Attribute("behavior"))));
            }
        }
    }
}
