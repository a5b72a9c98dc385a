/*
 * Model object for a simple user-interface control whose kind (button, text box, combo box, radio
 * button, check box or label) is held as an enum value. The kind picks which concrete item is
 * drawn for it and what default size it gets. It is written to and read from project XML as a
 * short text code, and SimpleObjectTypeToString and GetSimpleObjectType translate between the enum
 * and these codes in both directions.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Commands;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems.UserInterface
{
    [Serializable]
    public class SimpleUIObject : UIObject
    {
        #region Fields
        /// <summary>
        /// Decides the concrete item, the default size and the saved type code; the parameterless
        /// constructor leaves it at the enum's default value.
        /// </summary>
        private SimpleUIObjectType objectType;
        #endregion

        #region Properties
        public override string TypeName
        {
            get { return "simple-ui-object"; }
        }

        public SimpleUIObjectType ObjectType
        {
            get { return objectType; }
            set { objectType = value; }
        }
        #endregion

        protected SimpleUIObject()
        {
        }
        
        public SimpleUIObject(Project project, SimpleUIObjectType objectType, string name)
                : base(project, name)
        {
			this.objectType = objectType;
        }
        
        public SimpleUIObject(Project project, SimpleUIObjectType objectType, string name, string id) 
				: base(project, name, id)
        {
			this.objectType = objectType;
        }

        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            // Returns null for ComboBox and for any value not listed here.
            switch (objectType)
            {
                case SimpleUIObjectType.Button:
                    return new ConcreteButton(this, bounds);
                case SimpleUIObjectType.ComboBox:
                    return null;
                case SimpleUIObjectType.CheckBox:
                    return new ConcreteCheckBox(this, bounds);
                case SimpleUIObjectType.Label:
                    return new ConcreteLabel(this, bounds);
                case SimpleUIObjectType.RadioButton:
                    return new ConcreteRadioButton(this, bounds);
                case SimpleUIObjectType.TextBox:
                    return new ConcreteTextBox(this, bounds);
                default:
                    return null;
            }
        }

        public override RectangleF GetDefaultBounds()
        {
            // Every size is placed at the origin: buttons are 100 by 30, the other listed kinds
            // are 150 by 20, and anything else falls back to the base class size.
            switch (objectType)
            {
                case SimpleUIObjectType.Button:
                    return new RectangleF(0, 0, 100, 30);
                case SimpleUIObjectType.ComboBox:
                    return new RectangleF(0, 0, 150, 20);
                case SimpleUIObjectType.TextBox:
                    return new RectangleF(0, 0, 150, 20);
                case SimpleUIObjectType.Label:
                    return new RectangleF(0, 0, 150, 20);
                case SimpleUIObjectType.RadioButton:
                    return new RectangleF(0, 0, 150, 20);
                case SimpleUIObjectType.CheckBox:
                    return new RectangleF(0, 0, 150, 20);
                default:
                    return base.GetDefaultBounds();
            }
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Writes a ui-object element whose type attribute holds the kind's code, for example
            // check-box.
            xw.WriteStartElement("ui-object");
            xw.WriteAttributeString("type", SimpleObjectTypeToString(ObjectType));
            xw.WriteEndElement();
        }

        private string SimpleObjectTypeToString(SimpleUIObjectType type)
        {
            // The codes here must match those in GetSimpleObjectType so that a saved kind reads
            // back unchanged; an unlisted value is written as an empty string.
            switch (type)
            {
                case SimpleUIObjectType.Button:
                    return "button";
                case SimpleUIObjectType.TextBox:
                    return "text-box";
                case SimpleUIObjectType.ComboBox:
                    return "combo-box";
                case SimpleUIObjectType.RadioButton:
                    return "radio-button";
                case SimpleUIObjectType.CheckBox:
                    return "check-box";
                case SimpleUIObjectType.Label:
                    return "label";
                default:
                    return "";
            }
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
            // Reads the code that SaveDetail wrote, taking it from the type attribute of the given
            // element.
            ObjectType = GetSimpleObjectType(ProjectXml.SimXmlReader.GetValue(elem.Attribute("type")));
        }
        
        public static SimpleUIObjectType GetSimpleObjectType(string type)
        {
            switch (type)
            {
                case "button":
                    return SimpleUIObjectType.Button;
                case "text-box":
                    return SimpleUIObjectType.TextBox;
                case "combo-box":
                    return SimpleUIObjectType.ComboBox;
                case "radio-button":
                    return SimpleUIObjectType.RadioButton;
                case "check-box":
                    return SimpleUIObjectType.CheckBox;
                case "label":
                    return SimpleUIObjectType.Label;
                // Any unknown code, including the empty string written for an unlisted kind, loads
                // as Label, so for example "slider" becomes a label.
                default:
                    return SimpleUIObjectType.Label;
            }
        }
    }
}
