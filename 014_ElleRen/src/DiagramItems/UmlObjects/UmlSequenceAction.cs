/*
 * A sequence-diagram action holding its kind, message text, and start and end points. SaveDetail
 * writes a "sequence-action" element with "type" and "message" attributes, and
 * SetDetailsFromXElement reads the same element back. SequenceActionToString and
 * GetSequenceActionType convert between the five action kinds and lowercase names.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using ElleRen.Projecting;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects {
    [Serializable]
    public class UmlSequenceAction : AbstractDiagramItem, IDisposable {
        public override string TypeName {
            get { return "sequence-action"; }
        }

        private string messageText;
        public string MessageText {
            get { return messageText; }
            set { messageText = value; }
        }

        private UmlSequenceActionType actionType;
        public UmlSequenceActionType ActionType {
            get { return actionType; }
            set { actionType = value; }
        }

        /// <summary>
        /// StartPoint and EndPoint are neither written by SaveDetail nor read by
        /// SetDetailsFromXElement, so they are not part of the saved XML.
        /// </summary>
        private PointF startPoint;
        public PointF StartPoint {
            get { return startPoint; }
            set { startPoint = value; }
        }

        private PointF endPoint;
        public PointF EndPoint {
            get { return endPoint; }
            set { endPoint = value; }
        }

        #region "Constructor"
        protected UmlSequenceAction() {

        }

        public UmlSequenceAction(Project project, UmlSequenceActionType type, string name)
            : base(project, name) {
            this.ActionType = type;
        }

        public UmlSequenceAction(Project project, UmlSequenceActionType type, string name, string id)
            : base(project, name, id) {
            this.ActionType = type;
        }
        #endregion

        public override void SetSettings() {
           
        }

        #region IDisposable Members

        void IDisposable.Dispose() {
        }

        #endregion

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) {
            return new ConcreteUmlSequenceAction(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) {
            xw.WriteStartElement("sequence-action");
            xw.WriteAttributeString("type", SequenceActionToString(ActionType));
            xw.WriteAttributeString("message", MessageText);
            xw.WriteEndElement();
        }

        /// <summary>
        /// An unlisted value is written as an empty string, which GetSequenceActionType reads back
        /// as Call.
        /// </summary>
        private string SequenceActionToString(UmlSequenceActionType type) {
            switch (type) {
                case UmlSequenceActionType.Call: return "call";
                case UmlSequenceActionType.Create: return "create";
                case UmlSequenceActionType.Destroy: return "destroy";
                case UmlSequenceActionType.Return: return "return";
                case UmlSequenceActionType.Send: return "send";
                default: return "";
            }
        }

        /// <summary>
        /// Expects the child element that SaveDetail writes, with the type and message taken from
        /// its attributes.
        /// </summary>
        protected override void SetDetailsFromXElement(XElement xElem) {
            XElement x = xElem.Element("sequence-action");
            this.ActionType = GetSequenceActionType(SimXmlReader.GetValue(x.Attribute("type")));
            this.MessageText = SimXmlReader.GetValue(x.Attribute("message"));
        }

        /// <summary>
        /// The default label shares the "call" case, so any unrecognised string, including an empty
        /// one, yields Call; the five named kinds round-trip exactly through
        /// SequenceActionToString.
        /// </summary>
        public static UmlSequenceActionType GetSequenceActionType(string type) {
            switch (type) {
                default:
                case "call": return UmlSequenceActionType.Call;
                case "create": return UmlSequenceActionType.Create;
                case "destroy": return UmlSequenceActionType.Destroy;
                case "return": return UmlSequenceActionType.Return;
                case "send": return UmlSequenceActionType.Send;
            }
        }
    }
}
