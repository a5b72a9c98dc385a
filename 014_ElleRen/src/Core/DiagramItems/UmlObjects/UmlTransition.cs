/*
 * Models a UML transition as a relation that carries a guard, a list of triggers, an effect
 * behavior and a free-text behavior expression. Loading stores triggers and the behavior only as
 * uids. ResolveTriggers and the Behavior getter look these up in the project on first use. Every
 * method that reads or edits the trigger list calls ResolveTriggers first, so pending refs never
 * land after newer edits. SetTransitionText parses an edited label of the form "triggers [guard] /
 * behaviour" back into these fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Diagrams;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.ChangeTracking;
using ElleRen.ProjectXml;
using ElleRen.Core.Utils;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	[Serializable]
	public class UmlTransition : AbstractRelation<ConcreteUmlTransition>, IUmlElementWithTriggers
	{
        public override string TypeName
        {
            get { return "general-transition"; }
        }

        string guard = "";
        [Comparable]
        public string Guard
        {
            get
            {
                return guard;
            }
            set
            {
                if (guard != value)
                    MarkAsChanged();

                guard = value;
            }
        }

        List<UmlTrigger> triggers = new List<UmlTrigger>();
        // Triggers read from the project file (uid, name), looked up when first asked for.
        List<(string uid, string name)> triggerRefs;
        [Comparable(SetMethod = "SetTriggers")]
        public ReadOnlyCollection<UmlTrigger> Triggers
        {
            get
            {
                ResolveTriggers();
                return triggers.AsReadOnly();
            }
        }

        void ResolveTriggers()
        {
            // triggerRefs is cleared before the lookup, so resolution runs once per load and later
            // calls return at once.
            if (triggerRefs == null) return;
            var refs = triggerRefs;
            triggerRefs = null;
            // A trigger that is no project element (typed in the label) keeps its name.
            triggers.AddRange(refs.Select(r => (string.IsNullOrEmpty(r.uid) ? null : Project?.FindModelElementInAllRepositories(r.uid) as UmlTrigger)
                                               ?? new UmlTrigger(Project, r.name)));
        }

        string behaviorId;
        IUmlBehavior behavior;
        /// <summary>
        /// The behavior run as the transition's effect; one read from the project file is looked up by its uid when first asked for.
        /// </summary>
        public IUmlBehavior Behavior
        {
            // The ??= operator keeps a found behavior. When the uid is empty or unknown, or
            // Project is null, the getter returns null and tries the lookup again on the next
            // call.
            get => behavior ??= string.IsNullOrEmpty(behaviorId) ? null : Project?.FindModelElementInAllRepositories(behaviorId) as IUmlBehavior;
            set
            {
                // Compares through the getter so a behavior still pending from the file is
                // resolved first. behaviorId follows the new value, so the getter and the saved
                // ref agree.
                if (Behavior != value)
                    MarkAsChanged();
                behavior = value;
                behaviorId = value?.Uid;
            }
        }


	    string behaviorExpression = "";
	    [Comparable]
	    public string BehaviorExpression {
	        get
	        {
	            return behaviorExpression;
	        }
	        set
	        {
	            if (behaviorExpression != value)
                    MarkAsChanged();

	            behaviorExpression = value;
	        }
	    }
	    
	

		protected UmlTransition()
		{
		}

		public UmlTransition(Project project, string name)
			: base(project, name)
		{
			
		}

		public UmlTransition(Project project, string name, string id)
			: base(project, name, id)
		{
			
		}

		public override ConcreteUmlTransition CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
		{
			return new ConcreteUmlTransition(this);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
			// Reads Behavior and Triggers through their properties so pending refs are resolved
			// before writing. The attribute is spelled behaviourExpression, matching the name
			// SetDetailsFromXElement reads.
			xw.WriteStartElement("transition");
			
			xw.WriteAttributeString("guard", Guard);
			xw.WriteAttributeString("behaviourExpression", BehaviorExpression);
			if (Behavior != null)
			    xw.WriteAttributeString("behavior-ref", Behavior.Uid);
			
			foreach (UmlTrigger trigger in Triggers)
			{
			    xw.WriteStartElement("trigger");
			    xw.WriteAttributeString("uid", trigger.Uid);
			    xw.WriteString(trigger.Name);
			    xw.WriteEndElement();
			}
			
			xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
			base.SetDetailsFromXElement(reader, elem);

			var transitionElem = elem.Element("transition");
			if (transitionElem == null) return;
		    
			guard = XmlUtils.GetValue(transitionElem.Attribute("guard"));
			behaviorExpression = XmlUtils.GetValue(transitionElem.Attribute("behaviourExpression"));
			behavior = null;
			// Casting an absent attribute to string gives null, so a file without behavior-ref
			// leaves Behavior null.
			behaviorId = (string)transitionElem.Attribute("behavior-ref");
			// Refs still pending from an earlier load are resolved into triggers before a new list
			// replaces them. The triggers list itself is not cleared, and the new refs are
			// appended on first access.
			ResolveTriggers();
			triggerRefs = new List<(string uid, string name)>();
			foreach (var triggerElem in transitionElem.Elements("trigger"))
			{
			    triggerRefs.Add(((string)triggerElem.Attribute("uid"), XmlUtils.GetValue(triggerElem)));
			}

		}

		public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
		{
			var navigableFieldType = field.Name;
			switch (navigableFieldType)
			{
				case "TransitionText":
				    SetTransitionText(newValue);
					dependantChangeMemento = null;
                    return true;
				default:
				    return base.SetField(field, newValue, out dependantChangeMemento);
			}
		}
		
	    void SetTransitionText(string value)
	    {
	        MarkAsChanged();
	        // Guard and behavior expression are reset first, so a label without them clears the
	        // old values.
	        Guard = "";
	        BehaviorExpression = "";

			// Definition format is:
			// trigger[,trigger [,....]][ [ guard ] ][ / Behaviour]
			
			int openBracketPos = value.IndexOf('[');
			// Each search starts at the previous mark, so a '/' inside the guard is not taken as
			// the behavior separator. For "evA, evB [x > 0] / doIt()", '[' is at 9, ']' is at 15
			// and '/' is at 17.
			int closeBracketPos = value.IndexOf(']', (openBracketPos == -1) ? 0 : openBracketPos);
			int divPos = value.IndexOf('/', (closeBracketPos == -1) ? 0 : closeBracketPos);

			string triggerText = "";
			if (openBracketPos == -1 && divPos == -1) 
            {
				// No guards or Behaviour available
				triggerText = value;
			} 
            else if (openBracketPos == -1) 
            {
				// No guards available
				triggerText = value.Substring(0, divPos);
			} 
            else 
            {
				// Guards available, behaviour may or may not be available
				if (openBracketPos > 0)
					triggerText = value.Substring(0, openBracketPos);
				// Needs a ']' after the '['; with none, closeBracketPos is -1 and Substring
				// throws. In the example the guard is "x > 0" and the trigger text is "evA, evB ".
				Guard = value.Substring(openBracketPos + 1, closeBracketPos - openBracketPos - 1);
			}
			
			// Split on commas; each part is trimmed below, and text without a comma gives a single
			// trigger.
			var triggersText = triggerText.Split(',');

			ResolveTriggers();
			// A name that one of the triggers carries keeps that trigger.
			triggers = triggersText.Select(x => x.Trim()).Select(x => triggers.FirstOrDefault(t => t.Name == x) ?? new UmlTrigger(Project, x)).ToList();

			// The expression is everything after '/', untrimmed, so the example stores " doIt()"
			// with its leading space.
			if (divPos != -1)
				BehaviorExpression = value.Substring(divPos + 1);
	    }

	    public void AddTrigger(UmlTrigger trigger)
		{
			MarkAsChanged();
			// Resolving first keeps pending refs ahead of the new trigger.
			ResolveTriggers();
			triggers.Add(trigger);
		}

		public void RemoveTrigger(UmlTrigger trigger)
		{
			ResolveTriggers();
			if (triggers.Contains(trigger))
            {
				MarkAsChanged();
				triggers.Remove(trigger);
			}
		}

		public void ClearTriggers()
		{
			ResolveTriggers();
			if (triggers.Count > 0)
            {
				MarkAsChanged();
				triggers.Clear();
            }
		}

		/// <summary>
		/// Named as the setter by the Comparable attribute on Triggers.
		/// </summary>
		public void SetTriggers(IEnumerable<UmlTrigger> triggers)
		{
			ClearTriggers();
			AddTriggers(triggers);
		}

		public void AddTriggers(IEnumerable<UmlTrigger> triggers)
		{
			// Marks the change even for null or empty input; null adds nothing.
			MarkAsChanged();
			ResolveTriggers();
			if (triggers != null)
				this.triggers.AddRange(triggers);
		}
	}
}
