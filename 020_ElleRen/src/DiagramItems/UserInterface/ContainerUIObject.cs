/*
 * Models a UI container on a diagram, such as a window, panel or group box, that always reports
 * itself as a container. Its ContainerUIObjectType decides which concrete item is drawn, what
 * default size it gets, and what is written to XML. SaveDetail writes the type as a string
 * attribute, and SetDetailsFromXElement reads it back through GetContainerObjectType. The two
 * string mappings must therefore stay in step, or a saved type reloads as something else.
 */
using System;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Projecting;
using ElleRen.ProjectXml;
using System.Drawing;

namespace ElleRen.DiagramItems.UserInterface
{
    [Serializable]
    public class ContainerUIObject : UIObject
    {
        private ContainerUIObjectType objectType;

        public override string TypeName
        {
            get
            {
                return "container-ui-object";
            }
        }

        public ContainerUIObjectType ObjectType
        {
            get { return objectType; }
            set { objectType = value; }
        }

        protected ContainerUIObject()
        {
        }

        public ContainerUIObject(Project project, ContainerUIObjectType objectType, string name)
            : base(project, name)
        {
            this.objectType = objectType;
        }

        public ContainerUIObject(Project project, ContainerUIObjectType objectType, string name, string id)
            : base(project, name, id)
        {
            this.objectType = objectType;
        }

        /// <summary>
        /// Gets whether this UIObject is a ContainerUIObject.
        /// </summary>
        public override bool IsContainer
        {
            get { return true; }
        }

        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            // Only Window has a concrete form here, so Panel and GroupBox objects get null and
            // callers must handle that.
            switch (objectType)
            {
                case ContainerUIObjectType.Window:
                    return new ConcreteWindow(this, bounds);
                default:
                    return null;
            }
        }

        public override RectangleF GetDefaultBounds()
        {
            switch (objectType)
            {
                case ContainerUIObjectType.Window:
                    // A new window starts at the origin, 400 wide and 300 high; other types use
                    // the base class default.
                    return new RectangleF(0, 0, 400, 300);
                default:
                    return base.GetDefaultBounds();
            }
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("container-ui-object");
            xw.WriteAttributeString("type", ContainerObjectTypeToString(ObjectType));
            xw.WriteEndElement();
        }

        private string ContainerObjectTypeToString(ContainerUIObjectType type)
        {
            switch (type)
            {
                case ContainerUIObjectType.Window:
                    return "window";
                case ContainerUIObjectType.Panel:
                    return "panel";
                case ContainerUIObjectType.GroupBox:
                    return "group-box";
                default:
                    // A type with no mapping is written as an empty string, which
                    // GetContainerObjectType reads back as Panel.
                    return "";
            }
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
            ObjectType = GetContainerObjectType(SimXmlReader.GetValue(elem.Attribute("type")));
        }

        public static ContainerUIObjectType GetContainerObjectType(string type)
        {
            switch (type)
            {
                case "window":
                    return ContainerUIObjectType.Window;
                case "panel":
                    return ContainerUIObjectType.Panel;
                case "group-box":
                    return ContainerUIObjectType.GroupBox;
            }

            // Any unmatched string, including an empty one, falls back to Panel rather than
            // failing, so a saved "window" misspelled as "Window" reloads as a panel.
            return ContainerUIObjectType.Panel;
        }
    }
}
