/*
 * Holds the visual settings of a diagram item (colours, fonts, border, shadow, gloss, background
 * and wrapping) and turns them into GDI+ drawing objects on demand. The pen and the brushes are
 * built lazily from their source colour and width, then cached. They are discarded whenever that
 * source changes, so the next read rebuilds them. They are excluded from serialization and rebuilt
 * the same way after deserialization. Setting IsReadOnly locks the style, after which every setter
 * that checks the flag throws. Save writes the settings as attributes of an XML element, and
 * FromXElement reads them back, with enum and font values falling back to defaults when absent or
 * unrecognised.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using ElleRen.ProjectXml;
using ElleRen.Utils;

namespace ElleRen.Projecting
{
	[Serializable]
	public class ItemStyle
	{
		/// <summary>
		/// Shared by every setter that enforces the read-only lock.
		/// </summary>
		readonly string readOnlyExceptionMessage = "Style is in read-only state.";

		/// <summary>
		/// Once true it can't be cleared: the IsReadOnly setter throws whenever the style is
		/// already read-only, even when setting true again.
		/// </summary>
		private bool isReadOnly = false;
		private string name;

		Color borderColor = Color.Black;
		Color backgroundColor = Color.LightGray;
		Color backgroundColor2 = Color.White;
		Font nameFont = new Font("Arial", 10, FontStyle.Bold);
		Color nameColor = Color.Black;
		Color textColor = Color.Black;
		Font strongTextFont = new Font("Arial", 10, FontStyle.Bold);
		Font textFont = new Font("Arial", 10);
		
		Color stereotypeColor = Color.FromArgb(30, 30, 30);
		Font stereotypeFont = new Font("Arial", 9, FontStyle.Italic);
		
		int borderWidth = 1;

		bool shadowVisible = true;
		/// <summary>
		/// Black at alpha 80 of 255, so shadows let the background show through.
		/// </summary>
		Color shadowColor = Color.FromArgb(80, Color.Black);
		ShadowType shadowType = ShadowType.Smooth;
		PointF shadowOffset = new PointF(-2, -2);
		int shadowRadius = 6;	
		SizeF shadowSize = new SizeF(6, 6);
		
		/// <summary>
		/// GDI+ objects can't be serialized; these stay null until first read and are recreated
		/// from the colour and width fields, so a deserialized style draws the same.
		/// </summary>
		[NonSerialized]
		Pen borderPen;
		[NonSerialized]
		Brush nameBrush;
		[NonSerialized]
		Brush textBrush;
		[NonSerialized]
		Brush stereotypeBrush;
		[NonSerialized]
		Brush shadowBrush;
		
		bool glossEffect = true;
		bool glossThreeDEffect = false;
		
		BackgroundType backgroundType = BackgroundType.VerticalLinearGradient;
		bool wrapNameText = true;
		bool wrapOtherTexts = true;
		
		public bool IsReadOnly {
			get {
				return isReadOnly;
			}
			set {
				if (isReadOnly) {
					throw new InvalidOperationException(readOnlyExceptionMessage);
				}
				isReadOnly = value;
			}
		}
		
		public string Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}
		
		public Color BorderColor {
			get {
				return borderColor;
			}
			set {
				if (isReadOnly) {
					throw new InvalidOperationException(readOnlyExceptionMessage);
				}
				borderColor = value;
				
				// Dropping the cached pen makes BorderPen rebuild it with the new colour;
				// otherwise the old colour would keep being drawn.
				if (borderPen != null) {
					borderPen.Dispose();
					borderPen = null;
				}
			}
		}
		
		public Color BackgroundColor {
			get {
				return backgroundColor;
			}
			set {
				if (isReadOnly) {
					throw new InvalidOperationException(readOnlyExceptionMessage);
				}
				backgroundColor = value;
			}
		}
		
		public Color BackgroundColor2 {
			get {
				return backgroundColor2;
			}
			set {
				if (isReadOnly) {
					throw new InvalidOperationException(readOnlyExceptionMessage);
				}
				backgroundColor2 = value;
			}
		}
		
		public Font NameFont {
			get {
				return nameFont;
			}
			set {
				if (isReadOnly) {
					throw new InvalidOperationException(readOnlyExceptionMessage);
				}
				nameFont = value;
			}
		}
		
		public Color NameColor {
			get {
				return nameColor;
			}
			set {
				if (isReadOnly) {
					throw new InvalidOperationException(readOnlyExceptionMessage);
				}
				nameColor = value;
				
				if (nameBrush != null) {
					nameBrush.Dispose();
					nameBrush = null;
				}
			}
		}
		
		public Brush NameBrush {
			get {
				// Returns the same cached brush on each call until NameColor changes, so callers
				// use it without disposing it, or a disposed brush would be handed out again.
				if (nameBrush == null) {
					nameBrush = new SolidBrush(nameColor);
				}
				return nameBrush;
			}
			private set {
				nameBrush = value;
			}
		}
		
		public Color TextColor {
			get {
				return textColor;
			}
			set {
				if (isReadOnly) {
					throw new InvalidOperationException(readOnlyExceptionMessage);
				}
				textColor = value;
				
				if (textBrush != null) {
					textBrush.Dispose();
					textBrush = null;
				}
			}
		}
		
		public Font StrongTextFont {
			get {
				return strongTextFont;
			}
			set {
				if (isReadOnly) {
					throw new InvalidOperationException(readOnlyExceptionMessage);
				}
				strongTextFont = value;
			}
		}
		
		public Font TextFont {
			get {
				return textFont;
			}
			set {
				if (isReadOnly) {
					throw new InvalidOperationException(readOnlyExceptionMessage);
				}
				textFont = value;
			}
		}
		
		public Brush TextBrush {
			get {
				if (textBrush == null) {
					textBrush = new SolidBrush(textColor);
				}
				return textBrush;
			}
			private set {
				textBrush = value;
			}
		}
		
		public Color StereotypeColor {
			get {
				return stereotypeColor;
			}
			set {
				if (isReadOnly) {
					throw new InvalidOperationException(readOnlyExceptionMessage);
				}
				stereotypeColor = value;
				
				if (stereotypeBrush != null) {
					stereotypeBrush.Dispose();
					stereotypeBrush = null;
				}
			}
		}
		
		public Font StereotypeFont {
			get {
				return stereotypeFont;
			}
			set {
				if (isReadOnly) {
					throw new InvalidOperationException(readOnlyExceptionMessage);
				}
				stereotypeFont = value;
			}
		}
		
		public Brush StereotypeBrush {
			get {
				if (stereotypeBrush == null) {
					stereotypeBrush = new SolidBrush(stereotypeColor);
				}
				return stereotypeBrush;
			}
			private set {
				stereotypeBrush = value;
			}
		}
		
		public int BorderWidth {
			get {
				return borderWidth;
			}
			set {
				if (isReadOnly) {
					throw new InvalidOperationException(readOnlyExceptionMessage);
				}
				borderWidth = value;
				
				if (borderPen != null) {
					borderPen.Dispose();
					borderPen = null;
				}
			}
		}
		
		public Pen BorderPen {
			get {
				if (borderPen == null) {
					// Built from both border colour and width, which is why both of those setters
					// drop the cached pen.
					borderPen = new Pen(borderColor, borderWidth);
				}
				return borderPen;
			}
			private set {
				borderPen = value;
			}
		}
		
		public bool ShadowVisible {
			get {
				return shadowVisible;
			}
			set {
				if (isReadOnly) {
					throw new InvalidOperationException(readOnlyExceptionMessage);
				}
				shadowVisible = value;
			}
		}
		
		public Brush ShadowBrush {
			get {
				if (shadowBrush == null) {
					shadowBrush = new SolidBrush(shadowColor);
				}
				return shadowBrush;
			}
			private set {
				shadowBrush = value;
			}
		}
		
		public Color ShadowColor {
			get {
				return shadowColor;
			}
			// Internal and without the read-only check, so it works even on a locked style.
			internal set {
				shadowColor = value;
				if (shadowBrush != null) {
					shadowBrush.Dispose();
					shadowBrush = null;
				}
			}
		}
		
		public ShadowType ShadowType {
			get {
				return shadowType;
			}
			set {
				shadowType = value;
			}
		}
		
		public PointF ShadowOffset {
			get {
				return shadowOffset;
			}
			set {
				shadowOffset = value;
			}
		}
		
		public int ShadowRadius {
			get {
				return shadowRadius;
			}
			set {
				shadowRadius = value;
			}
		}
		
		public SizeF ShadowSize {
			get {
				return shadowSize;
			}
			set {
				shadowSize = value;
			}
		}
		
		public bool GlossEffect {
			get {
				return glossEffect;
			}
			set {
				glossEffect = value;
			}
		}
		
		public bool GlossThreeDEffect {
			get {
				return glossThreeDEffect;
			}
			set {
				glossThreeDEffect = value;
			}
		}
		
		public BackgroundType BackgroundType {
			get {
				return backgroundType;
			}
			set {
				backgroundType = value;
			}
		}
		
		public bool WrapNameText {
			get {
				return wrapNameText;
			}
			set {
				wrapNameText = value;
			}
		}
		
		public bool WrapOtherTexts {
			get {
				return wrapOtherTexts;
			}
			set {
				wrapOtherTexts = value;
			}
		}
		
		/// <summary>
		/// Every other setting starts from the field defaults.
		/// </summary>
		public ItemStyle(string name)
		{
			this.name = name;
		}
		
		/// <summary>
		/// Copies everything through the copy constructor, then replaces the copied name.
		/// </summary>
		public ItemStyle(string name, ItemStyle style)
			: this(style)
		{
			this.name = name;
		}
		
		/// <summary>
		/// Copies each setting through the public setters; fonts are reference types, so the copy
		/// shares the source's Font objects. StrongTextFont is not copied and keeps its default.
		/// </summary>
		public ItemStyle(ItemStyle style)
		{
			BackgroundColor = style.backgroundColor;
			BackgroundColor2 = style.backgroundColor2;
			BackgroundType = style.backgroundType;
			BorderColor = style.borderColor;
			BorderWidth = style.borderWidth;
			GlossEffect = style.glossEffect;
			GlossThreeDEffect = style.glossThreeDEffect;
			IsReadOnly = style.isReadOnly;
			Name = style.name;
			NameColor = style.nameColor;
			NameFont = style.nameFont;
			ShadowColor = style.shadowColor;
			ShadowOffset = style.shadowOffset;
			ShadowRadius = style.shadowRadius;
			ShadowSize = style.ShadowSize;
			ShadowType = style.shadowType;
			ShadowVisible = style.shadowVisible;
			StereotypeFont = style.stereotypeFont;
			StereotypeColor = style.stereotypeColor;
			TextColor = style.textColor;
			TextFont = style.textFont;
			WrapNameText = style.wrapNameText;
			WrapOtherTexts = style.wrapOtherTexts;
		}

		internal void Save(XmlWriter xw, bool wrapWithElement)
		{
			// With wrapWithElement false the attributes land on whatever element the caller has
			// open, so the caller must have started one.
			if (wrapWithElement) {
				xw.WriteStartElement("style-definition");
			}

			xw.WriteAttributeString("background-type", BackgroundTypeToString(BackgroundType));
			xw.WriteAttributeString("background-color", DrawingUtils.GetColorHexValue(BackgroundColor));
			xw.WriteAttributeString("background-color2", DrawingUtils.GetColorHexValue(BackgroundColor2));
			xw.WriteAttributeString("border-color", DrawingUtils.GetColorHexValue(BorderColor));
			xw.WriteAttributeString("border-width", BorderWidth.ToString());
			xw.WriteAttributeString("shadow-type", ShadowTypeToString(ShadowType));
			xw.WriteAttributeString("shadow-offset", SimXmlWriter.PointToString(ShadowOffset));
			xw.WriteAttributeString("shadow-size", SimXmlWriter.SizeToString(ShadowSize));
			xw.WriteAttributeString("shadow-visible", SimXmlWriter.BooleanToString(ShadowVisible));
			xw.WriteAttributeString("shadow-color", DrawingUtils.GetColorHexValue(ShadowColor));
			xw.WriteAttributeString("shadow-radius", shadowRadius.ToString());
			xw.WriteAttributeString("gloss-effect", SimXmlWriter.BooleanToString(GlossEffect));
			xw.WriteAttributeString("threed-gloss-effect", SimXmlWriter.BooleanToString(GlossThreeDEffect));
			xw.WriteAttributeString("wrap-name-text", SimXmlWriter.BooleanToString(WrapNameText));
			xw.WriteAttributeString("wrap-other-text", SimXmlWriter.BooleanToString(WrapOtherTexts));
			xw.WriteAttributeString("name-color", DrawingUtils.GetColorHexValue(NameColor));
			xw.WriteAttributeString("name-font", FontToString(nameFont));
			xw.WriteAttributeString("stereotype-color", DrawingUtils.GetColorHexValue(StereotypeColor));
			xw.WriteAttributeString("stereotype-font", FontToString(stereotypeFont));
			xw.WriteAttributeString("text-color", DrawingUtils.GetColorHexValue(TextColor));
			xw.WriteAttributeString("text-font", FontToString(textFont));

			if (wrapWithElement) {
				xw.WriteEndElement();
			}
		}
		
		private string FontToString(Font font) {
			string result = "";
			result += font.Name + ";";
			// Invariant formatting keeps a dot as the decimal separator in every locale, so 9.5 is
			// written as "9.5" and parses back the same way.
			result += font.Size.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + ";";
			// Style flags are appended as letters: Arial 10 bold italic gives "Arial;10;BI", and a
			// regular font leaves the third field empty, "Arial;10;".
			result += font.Bold ? "B" : "";
			result += font.Italic ? "I" : "";
			result += font.Underline ? "U" : "";
			result += font.Strikeout ? "S" : "";
			return result;
		}
		
		private static Font FontFromString(string font) {
			if (font == null) {
				return new Font("Arial", 10);
			}
			string[] parts = font.Split(new char[]{';'});
			// Exactly three fields are required. A null string or any other count, such as a name
			// containing ';', yields Arial 10 regular, and a size that fails to parse falls back
			// to 10.
			if (parts.Length == 3) {
				string name = parts[0];
				float size = Parsers.ParseFloatInvariant(parts[1], 10);
				
				FontStyle fs = FontStyle.Regular;
				if (parts[2].Contains('B')) {
					fs |= FontStyle.Bold;
				}
				if (parts[2].Contains('I')) {
					fs |= FontStyle.Italic;
				}
				if (parts[2].Contains('U')) {
					fs |= FontStyle.Underline;
				}
				if (parts[2].Contains('S')) {
					fs |= FontStyle.Strikeout;
				}
				return new Font(name, size, fs);
			}
			return new Font("Arial", 10);
		}
		
		/// <summary>
		/// Values not listed give an empty string, which ShadowTypeFromString reads back as Flat.
		/// </summary>
		public static string ShadowTypeToString(ShadowType shadowType) {
			switch (shadowType) {
				case ShadowType.Flat:
					return "flat";
				case ShadowType.Smooth:
					return "smooth";
			}
			return "";
		}
		
		public static string BackgroundTypeToString(BackgroundType backgroundType) {
			switch (backgroundType) {
				case BackgroundType.Solid:
					return "solid";
				case BackgroundType.VerticalLinearGradient:
					return "vertical-linear";
				case BackgroundType.HorizontalLinearGradient:
					return "horizontal-linear";
				case BackgroundType.ForwardDiagonalGradient:
					return "forward-diagonal";
				case BackgroundType.BackwardDiagonalGradient:
					return "backward-diagonal";
			}
			return "";
		}
		
		public static BackgroundType BackgroundTypeFromString(string backgroundType) {
			// Unknown, empty or null text matches no case and maps to Solid.
			switch (backgroundType) {
				case "solid":
					return BackgroundType.Solid;
					
				case "vertical-linear":
					return BackgroundType.VerticalLinearGradient;
					
				case "horizontal-linear":
					return BackgroundType.HorizontalLinearGradient;
					
				case "forward-diagonal":
					return BackgroundType.ForwardDiagonalGradient;
					
				case "backward-diagonal":
					return BackgroundType.BackwardDiagonalGradient;
			}
			return BackgroundType.Solid;
		}

		internal static ItemStyle FromXElement(XElement element)
		{
			// A missing element yields null.
			if (element == null) {
				return null;
			}
			
			// The new style has an empty name and is writable, because IsReadOnly is not read from
			// XML, so the guarded setters in this initializer don't throw. ParseInt receives 1 as
			// the border-width fallback and 7 as the shadow-radius fallback. StrongTextFont has no
			// attribute and keeps its default.
			return new ItemStyle("") {BackgroundType = BackgroundTypeFromString(GetValue(element.Attribute("background-type"))),
						BackgroundColor = DrawingUtils.HexToColor(GetValue(element.Attribute("background-color"))),
						BackgroundColor2 = DrawingUtils.HexToColor(GetValue(element.Attribute("background-color2"))),
						BorderColor = DrawingUtils.HexToColor(GetValue(element.Attribute("border-color"))),
						BorderWidth = Parsers.ParseInt(GetValue(element.Attribute("border-width")), 1),
						
						ShadowType = ShadowTypeFromString(GetValue(element.Attribute("shadow-type"))),
						ShadowOffset = SimXmlReader.PointFromString(GetValue(element.Attribute("shadow-offset"))),
						ShadowSize = SimXmlReader.SizeFromString(GetValue(element.Attribute("shadow-size"))),
						ShadowVisible = SimXmlReader.GetBoolean(GetValue(element.Attribute("shadow-visible"))),
						ShadowRadius = Parsers.ParseInt(GetValue(element.Attribute("shadow-radius")), 7),
						ShadowColor = DrawingUtils.HexToColor(GetValue(element.Attribute("shadow-color"))),
						
						GlossEffect = SimXmlReader.GetBoolean(GetValue(element.Attribute("gloss-effect"))),
						GlossThreeDEffect = SimXmlReader.GetBoolean(GetValue(element.Attribute("threed-gloss-effect"))),
						WrapNameText = SimXmlReader.GetBoolean(GetValue(element.Attribute("wrap-name-text"))),
						WrapOtherTexts = SimXmlReader.GetBoolean(GetValue(element.Attribute("wrap-other-text"))),
						
						NameColor = DrawingUtils.HexToColor(GetValue(element.Attribute("name-color"))),
						NameFont = FontFromString(GetValue(element.Attribute("name-font"))),
						StereotypeColor = DrawingUtils.HexToColor(GetValue(element.Attribute("stereotype-color"))),
						StereotypeFont = FontFromString(GetValue(element.Attribute("stereotype-font"))),
						TextColor = DrawingUtils.HexToColor(GetValue(element.Attribute("text-color"))),
						TextFont = FontFromString(GetValue(element.Attribute("text-font")))
					};
		}
		
		/// <summary>
		/// Turns a missing attribute into null, so each parser handles its own no-value case.
		/// </summary>
		static string GetValue(XAttribute xAttribute) {
			if (xAttribute == null) {
				return null;
			}
			return xAttribute.Value;
		}
		
		/// <summary>
		/// Unknown or missing text maps to Flat, even though a newly constructed style defaults to
		/// Smooth.
		/// </summary>
		public static ShadowType ShadowTypeFromString(string value) {
			switch (value) {
				case "flat":
					return ShadowType.Flat;
				case "smooth":
					return ShadowType.Smooth;
			}
			return ShadowType.Flat;
		}
	}
}
