/*
 * Holds the display options of one toolbox group and converts them to and from a group-setting XML
 * element. FromXElement and Save mirror each other: both handle name, style and expanded, and
 * show-name and icon-size only when the style is Custom. For any other style, those two fields
 * keep their field defaults (false and 0) after loading. Style names map to the enum through two
 * matching switches that throw NotSupportedException on anything outside the four known names.
 */
using System;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using GarreTix.Controls.ExpanderToolbar;
namespace ElleRen.Toolbox {
	public class ToolboxGroupSetting {
		private string name;
		private bool showName;
		private int iconSize;
		/// <summary>
		/// A newly constructed setting starts expanded, but FromXElement passes false as the
		/// default for a missing expanded attribute.
		/// </summary>
		private bool expanded = true;
		private ButtonListStyle style = ButtonListStyle.IconsWithLabel;

		public string Name {
			get {
				return this.name;
			}
			set {
				this.name = value;
			}
		}

		public ButtonListStyle Style {
			get {
				return this.style;
			}
			set {
				this.style = value;
			}
		}

		public bool ShowName {
			get {
				return this.showName;
			}
			set {
				this.showName = value;
			}
		}

		public int IconSize {
			get {
				return this.iconSize;
			}
			set {
				this.iconSize = value;
			}
		}

		public bool Expanded {
			get {
				return this.expanded;
			}
			set {
				this.expanded = value;
			}
		}

		internal static ToolboxGroupSetting FromXElement(XElement xsetting) {
			ToolboxGroupSetting setting = new ToolboxGroupSetting();
			setting.name = XmlUtils.GetValue(xsetting.Attribute("name"));
			setting.style = StyleFromString(XmlUtils.GetValue(xsetting.Attribute("style")));
			// Non-Custom styles fix their own look, so their show-name and icon-size are neither
			// read here nor written by Save.
			if (setting.style == ButtonListStyle.Custom) {
				setting.showName = XmlUtils.GetBooleanValue(xsetting.Attribute("show-name"), false);
				// 20 is the value passed as the fallback for icon-size.
				setting.iconSize = Parsers.ParseIntInvariant(XmlUtils.GetValue(xsetting.Attribute("icon-size")), 20);
			}
			setting.expanded = XmlUtils.GetBooleanValue(xsetting.Attribute("expanded"), false);
			return setting;
		}

		/// <summary>
		/// Writes the element in the shape FromXElement reads; the two Custom-only attributes come
		/// after expanded.
		/// </summary>
		internal void Save(System.Xml.XmlTextWriter xw) {
			xw.WriteStartElement("group-setting");
			xw.WriteAttributeString("name", name);
			xw.WriteAttributeString("style", StyleToString(style));
			xw.WriteAttributeString("expanded", XmlUtils.BooleanToString(expanded));
			if (style == ButtonListStyle.Custom) {
				xw.WriteAttributeString("show-name", XmlUtils.BooleanToString(showName));
				xw.WriteAttributeString("icon-size", iconSize.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
			}
			xw.WriteEndElement();
		}

		/// <summary>
		/// Must stay the exact inverse of StyleFromString, or a saved style would fail to load.
		/// </summary>
		private static string StyleToString(ButtonListStyle style) {
			switch (style) {
				case ButtonListStyle.Icons:
					return "Icons";
				case ButtonListStyle.IconsWithLabel:
					return "IconsWithLabel";
				case ButtonListStyle.LargeIcons:
					return "LargeIcons";
				case ButtonListStyle.Custom:
					return "Custom";
				default:
					throw new NotSupportedException();
			}
		}

		private static ButtonListStyle StyleFromString(string style) {
			switch (style) {
				case "Icons":
					return ButtonListStyle.Icons;
				case "IconsWithLabel":
					return ButtonListStyle.IconsWithLabel;
				case "LargeIcons":
					return ButtonListStyle.LargeIcons;
				case "Custom":
					return ButtonListStyle.Custom;
				default:
					throw new NotSupportedException();
			}
		}
	}
}
