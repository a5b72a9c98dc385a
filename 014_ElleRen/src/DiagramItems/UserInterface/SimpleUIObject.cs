using System;
using System.Xml;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Utils;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems.UserInterface
{
	/// <summary>
	/// Represents a simple UI object.
	/// </summary>
	[Serializable]
	public class SimpleUIObject : UIObject
	{
		#region Fields and properties

		private SimpleUIObjectType objectType;

		public override string TypeName {
			get { return "simple-ui-object"; }
		}

		public SimpleUIObjectType ObjectType {
			get { return objectType; }
			set { objectType = value; }
		}

		#endregion

		#region Constructors

		protected SimpleUIObject() : base() { }

		/// <summary>
		/// Initializes a new item of this type in the specified Project with the specified name.
		/// </summary>
		/// <param name="project">The Project that is used to contain this item.</param>
		/// <param name="name">The name of this item.</param>
		public SimpleUIObject(Project project, SimpleUIObjectType objectType, string name)
			: base(project, name)
		{
			this.objectType = objectType;
		}

		/// <summary>
		/// Initializes a new item of this type in the specified Project with the specified name and Id.
		/// </summary>
		/// <param name="project">The Project that is used to contain this item.</param>
		/// <param name="name">The name of this item.</param>
		/// <param name="id">The id to give to this item.</param>
		public SimpleUIObject(Project project, SimpleUIObjectType objectType, string name, string id)
			: base(project, name, id)
		{
			this.objectType = objectType;
		}

		#endregion

		#region Metode

		/// <summary>
		/// Maps the stored object type to its drawing. ComboBox and any unlisted type get no
		/// concrete item, so callers must handle a null result.
		/// </summary>
		public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
		{
			switch (objectType) {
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

		/// <summary>
		/// Button is 100x30; every other listed type is 150x20. Unlisted types fall back to the
		/// base class default.
		/// </summary>
		public override RectangleF GetDefaultBounds()
		{
			switch (objectType) {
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
			xw.WriteStartElement("ui-object");
			xw.WriteAttributeString("type", SimpleObjectTypeToString(ObjectType));
			xw.WriteEndElement();
		}

		/// <summary>
		/// Produces the values read back by GetSimpleObjectType; a new type needs a case in both,
		/// or it saves as an empty string.
		/// </summary>
		private string SimpleObjectTypeToString(SimpleUIObjectType type)
		{
			switch (type) {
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
			}
			return "";
		}

		protected override void SetDetailsFromXElement(XElement elem)
		{
			XElement xObj = elem.Element("ui-object");
			if (xObj != null) {
				// When the "ui-object" element is absent, the object type set by the constructor
				// is kept.
				ObjectType = GetSimpleObjectType(XmlUtils.GetValue(xObj.Attribute("type")));
			}
		}

		/// <summary>
		/// Any unrecognised or missing value, including an empty string, loads as Label.
		/// </summary>
		public static SimpleUIObjectType GetSimpleObjectType(string type)
		{
			switch (type) {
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
			}
			return SimpleUIObjectType.Label;
		}

		#endregion
	}
}
