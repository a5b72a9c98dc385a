/*
 * Models a JSD action element whose only added property is its action type. The setter changes the
 * type only when the element is unlocked. SaveDetail writes an action child with a type attribute
 * through ActionTypeToString, and SetDetailsFromXElement reads it back through
 * ActionTypeFromString, so the two string tables must stay in step. CreateTypedDiagramElement
 * wraps this model in a ConcreteAction at the given bounds.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Jsd
{
    [Serializable]
    public class Action : ModelElement<ConcreteAction>
    {
        #region Constructors

        protected Action()
        {
        }

        public Action(Project project, string name)
            : base(project, name)
        {
        }

        public Action(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion

        #region Properties

        public override string TypeName
        {
            get { return "jsd-action"; }
        }

        private ActionType actionType;

        [Comparable]
        public ActionType ActionType
        {
            get
            {
                return actionType;
            }
            set
            {
                // An equal value or a locked element leaves the field untouched and raises no
                // notification; MarkAsChanged runs before the assignment and OnPropertyChanged
                // after it.
                if (actionType != value && !IsLocked())
                {
                    MarkAsChanged();

                    actionType = value;

                    OnPropertyChanged(value, "ActionType");

                }
            }
        }

        #endregion

        #region Behaviour

        public override ConcreteAction CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteAction(this, bounds);
        }

        #region SaveDetail
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("action");
            xw.WriteAttributeString("type", ActionTypeToString(actionType));
            xw.WriteEndElement();
        }

        private static string ActionTypeToString(ActionType actionType)
        {
            switch (actionType)
            {
                case ActionType.Sequence: return "sequence";
                case ActionType.Selection: return "selection";
                case ActionType.Iteration: return "itertion";
                // A value outside the three named cases is saved as an empty type attribute, which
                // ActionTypeFromString reads back as Sequence.
                default: return "";
            }
        }
        #endregion

        #region ReadFromXmlElement

        private static ActionType ActionTypeFromString(string actionType)
        {
            switch (actionType)
            {
                case "sequence": return ActionType.Sequence;
                case "selection": return ActionType.Selection;
                // This string must match the one ActionTypeToString writes for Iteration, or saved
                // iterations load as Sequence.
                case "itertion": return ActionType.Iteration;
                default: return ActionType.Sequence;
            }
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement xElem)
        {
            var actionElem = xElem.Element(XName.Get("action"));

            if (actionElem != null)
            {
                // The field is set directly, so loading skips the setter's lock check, change
                // marking and notification; with no action child the current type is kept.
                actionType = ActionTypeFromString(GarreTix.Common.Utils.XmlUtils.GetValue(actionElem.Attribute(XName.Get("type"))));
            }
        }

        #endregion

        #endregion
    }
}
