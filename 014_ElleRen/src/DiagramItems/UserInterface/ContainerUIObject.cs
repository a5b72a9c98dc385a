/*
 * Model element for a user-interface container whose kind is window, panel or group box. The kind
 * chooses the concrete item and the default size. It is saved as a "container-ui-object" child
 * element with a "type" attribute, which SetDetailsFromXElement reads back through
 * GetContainerObjectType. Only the window kind has its own concrete item and its own size.
 */
using System;
using System.Drawing;
using ElleRen.Main;
using ElleRen.Utils;
using ElleRen.Strings;
using System.Drawing.Drawing2D;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using System.Xml.Linq;
using System.Xml;

namespace ElleRen.DiagramItems.UserInterface {
    [Serializable]
    public class ContainerUIObject : UIObject {

        public override string TypeName {
            get { return "container-ui-object"; }
        }

        private ContainerUIObjectType objectType;
        public ContainerUIObjectType ObjectType {
            get { return objectType; }
            set { objectType = value; }
        }

        protected ContainerUIObject() {

        }

        public ContainerUIObject(Project project, ContainerUIObjectType objectType, string name)
            : base(project, name) {
            this.objectType = objectType;
        }

        public ContainerUIObject(Project project, ContainerUIObjectType objectType, string name, string id)
            : base(project, name, id) {
            this.objectType = objectType;
        }

        public override bool IsContainer {
            get {
                return true;
            }
        }

        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds) {
            // Only a window yields a ConcreteWindow with the given bounds; a panel or group box
            // gets null.
            switch (objectType) {
                case ContainerUIObjectType.Window:
                    return new ConcreteWindow(this, bounds);

            }
            return null;
        }


        public override RectangleF GetDefaultBounds() {
            switch (objectType) {
                case ContainerUIObjectType.Window:
                    // Windows start at 400 by 300 at the origin; the other kinds use the base
                    // default.
                    return new RectangleF(0, 0, 400, 300);
            }

            return base.GetDefaultBounds();
        }

        public override void SaveDetail(XmlTextWriter xw) {
            xw.WriteStartElement("container-ui-object");

            // For a group box, the type attribute is written as group-box.
            xw.WriteAttributeString("type", ContainerObjectTypeToString (this.ObjectType));

            xw.WriteEndElement();
        }

        private string ContainerObjectTypeToString(ContainerUIObjectType type) {
            switch (type) {
                case ContainerUIObjectType.Window:
                    return "window";
                case ContainerUIObjectType.Panel:
                    return "panel";
                case ContainerUIObjectType.GroupBox:
                    return "group-box";
            }
            // A kind outside the three cases is written as an empty string, which loading turns
            // into Panel.
            return "";
        }

        protected override void SetDetailsFromXElement(XElement elem) {
            XElement containerUIObject = elem.Element("container-ui-object");

            // If the child element is missing, ObjectType keeps the value it already had.
            if (containerUIObject != null) {
                this.ObjectType = GetContainerObjectType(XmlUtils.GetValue(containerUIObject.Attribute("type")));
            }
        }

        public static ContainerUIObjectType GetContainerObjectType(string type) {
            switch (type) {
                case "window":
                    return ContainerUIObjectType.Window;
                case "panel":
                    return ContainerUIObjectType.Panel;
                case "group-box":
                    return ContainerUIObjectType.GroupBox;
            }
            // Any other string, including an empty or null one, maps to Panel.
            return ContainerUIObjectType.Panel;
        }
    }
}
