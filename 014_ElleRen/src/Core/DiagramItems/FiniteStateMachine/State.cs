/*
 * Model element for a finite-state-machine state, carrying an optional entry action alongside the
 * base name and ID. Changes made through the EntryAction property mark the element as changed and
 * raise a change notification. Saving writes the action as an "entry" element only when it is
 * non-empty. Loading reads it back directly into the field.
 */
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.FiniteStateMachine
{
    [Serializable]
    public class State : ModelElement<ConcreteState>
    {
        private string entryAction;

        public override string TypeName => "fsm-state";

        [Comparable, ModelPart]
        public string EntryAction
        {
            get { return entryAction; }
            set
            {
                // Setting the same value, or setting any value while the element is locked, does
                // nothing, and no change is recorded or announced.
                if (entryAction != value && !IsLocked())
                {
                    MarkAsChanged();
                    entryAction = value;
                    OnPropertyChanged(value, nameof(EntryAction));
                }
            }
        }

        protected State()
        {
        }

        public State(Project project, string name) : base(project, name)
        {
        }

        public State(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override ConcreteState CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteState(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            if (!string.IsNullOrEmpty(entryAction))
            {
                // An empty or null action writes no element, so the loaded value then comes from a
                // missing "entry" element.
                xw.WriteElementString("entry", entryAction);
            }
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The value is assigned to the field, not the property, so loading bypasses the lock
            // check, the change mark and the notification.
            entryAction = XmlUtils.GetValue(elem.Element("entry"));
        }
    }
}
