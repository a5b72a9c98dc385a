/*
 * Describes one element type of a custom diagram: its identity, its look (shape, image, style,
 * caps, icons), its stereotypes, tagged values, property definitions and a keyboard shortcut. Save
 * writes the definition as an "element" XML node, and GetFromXElement builds a new instance from
 * such a node. Private helpers map enum values to and from fixed strings so that the two
 * directions round-trip. Which attributes Save writes depends on the basic type: relationships get
 * line settings, and every other type gets shape, sizing and container settings. Equality and
 * hashing use only the id.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace ElleRen.Core.CustomDiagramming
{
  /// <summary>
  /// Serializable type whose XML form is produced by Save and read back by GetFromXElement.
  /// </summary>
  [Serializable]
  public class ElementDefinition : INamedItem
  {
    /// <summary>
    /// Owning diagram; GlobalUniqueID reads its Id, so a null owner makes that property throw
    /// NullReferenceException.
    /// </summary>
    private CustomDiagramDefinition diagramDefinition;
    private bool isPlaceholder;
    private string id;
    private string name;
    private string description;
    private string captionFormat;
    private string inlineEditorRegex;
    /// <summary>
    /// Starting size of 150 by 150 for instances built in code; GetFromXElement overwrites it with
    /// the parsed "default-size" value.
    /// </summary>
    private SizeF defaultSize = new SizeF(150.0f, 150.0f);
    private BasicElementType basicType;
    private bool isContainer;
    private SizingType sizingType;
    private RotationSide rotateSideToBorder;
    private bool allowedContainerChange = true;
    private LabelAnchorType labelAnchor = LabelAnchorType.Bottom;
    private AnyImage toolboxIcon;
    private string derivedFromType;
    /// <summary>
    /// Exposed only as a read-only view and changed through the stereotype methods at the end of
    /// the class, or replaced wholesale by GetFromXElement.
    /// </summary>
    private List<Stereotype> stereotypes = new List<Stereotype>();
    /// <summary>
    /// May be null: ClearTaggedValues, removing the last entry, or setting an empty or null
    /// sequence all leave it null, and the getter and adders treat null as empty.
    /// </summary>
    private List<TaggedValue> taggedValues = new List<TaggedValue>();
    private ShapeType shapeType;
    private Graphic shape;
    private AnyImage shapeImage;
    private ItemStyle style;
    private List<PropertyDefinition> properties = new List<PropertyDefinition>();
    private string styleClass;
    private BorderElementAlignment borderElementAlignment;
    /// <summary>
    /// Null stands for CustomDashStyle.Any; see the LineStyle setter.
    /// </summary>
    private CustomDashStyle lineStyle;
    /// <summary>
    /// Width 1 unless set or loaded; GetFromXElement also passes 1 as the fallback when parsing
    /// "line-size".
    /// </summary>
    private float lineSize = 1.0f;
    private CapDefinition startCap;
    private CapDefinition secondStartCap;
    private CapDefinition endCap;
    private CapDefinition secondEndCap;
    private List<IconDefinition> icons = new List<IconDefinition>();
    /// <summary>
    /// Base key without modifiers; the three flags below are stored separately and combined only in
    /// GetShortcutKey.
    /// </summary>
    private System.Windows.Forms.Keys key;
    private bool controlModifier;
    private bool shiftModifier;
    private bool altModifier;

    public CustomDiagramDefinition DiagramDefinition
    {
      get { return this.diagramDefinition; }
      set { this.diagramDefinition = value; }
    }

    /// <summary>
    /// Same value as GlobalUniqueID, so the type name includes the owning diagram's id.
    /// </summary>
    public string TypeName
    {
      get { return GlobalUniqueID; }
    }

    public string GlobalUniqueID
    {
      // For a diagram with Id "flow" and an element id "task" this yields "custom.flow.task".
      get { return "custom." + diagramDefinition.Id + "." + id; }
    }

    public bool IsPlaceholder
    {
      get { return isPlaceholder; }
      set { isPlaceholder = value; }
    }

    public string ID
    {
      get { return id; }
      set { id = value; }
    }

    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    public string Description
    {
      get { return description; }
      set { description = value; }
    }

    public string CaptionFormat
    {
      get { return captionFormat; }
      set { captionFormat = value; }
    }

    public string InlineEditorRegex
    {
      get { return inlineEditorRegex; }
      set { inlineEditorRegex = value; }
    }

    public SizeF DefaultSize
    {
      get { return defaultSize; }
      set { defaultSize = value; }
    }

    public BasicElementType BasicType
    {
      get { return basicType; }
      set { basicType = value; }
    }

    public bool IsContainer
    {
      get { return isContainer; }
      set { isContainer = value; }
    }

    public bool AllowedContainerChange
    {
      get { return allowedContainerChange; }
      set { allowedContainerChange = value; }
    }

    public SizingType SizingType
    {
      get { return sizingType; }
      set { sizingType = value; }
    }

    public RotationSide RotateSideToBorder
    {
      get { return rotateSideToBorder; }
      set { rotateSideToBorder = value; }
    }

    public LabelAnchorType LabelAnchor
    {
      get { return labelAnchor; }
      set { labelAnchor = value; }
    }

    public AnyImage ToolboxIcon
    {
      get { return toolboxIcon; }
      set { toolboxIcon = value; }
    }

    public string DerivedFromType
    {
      get { return derivedFromType; }
      set { derivedFromType = value; }
    }

    public System.Collections.ObjectModel.ReadOnlyCollection<Stereotype> Stereotypes
    {
      // AsReadOnly wraps the live list, so stereotypes added later show up in views that were
      // taken earlier.
      get { return this.stereotypes.AsReadOnly(); }
    }

    public System.Collections.ObjectModel.ReadOnlyCollection<TaggedValue> TaggedValues
    {
      // Returns a fresh empty collection when the list has been set to null, so callers never
      // receive null.
      get { return taggedValues == null ? new List<TaggedValue>().AsReadOnly() : taggedValues.AsReadOnly(); }
    }

    public ShapeType ShapeType
    {
      get { return shapeType; }
      set { shapeType = value; }
    }

    public Graphic Shape
    {
      get { return shape; }
      set { shape = value; }
    }

    public AnyImage ShapeImage
    {
      get { return shapeImage; }
      set { shapeImage = value; }
    }

    public ItemStyle Style
    {
      get { return style; }
      set { style = value; }
    }

    public List<PropertyDefinition> Properties
    {
      get { return properties; }
      set { properties = value; }
    }

    public string StyleClass
    {
      get { return styleClass; }
      set { styleClass = value; }
    }

    public BorderElementAlignment BorderElementAlignment
    {
      get { return borderElementAlignment; }
      set { borderElementAlignment = value; }
    }

    public CustomDashStyle LineStyle
    {
      get { return this.lineStyle; }
      set
      {
        // Any is stored as null, so the getter returns null instead of Any and Save then omits the
        // "line-style" attribute.
        if (value == CustomDashStyle.Any)
          this.lineStyle = null;
        else
          this.lineStyle = value;
      }
    }

    public float LineSize
    {
      get { return lineSize; }
      set { lineSize = value; }
    }

    public CapDefinition StartCap
    {
      get { return startCap; }
      set { startCap = value; }
    }

    public CapDefinition SecondStartCap
    {
      get { return secondStartCap; }
      set { secondStartCap = value; }
    }
    public CapDefinition EndCap
    {
      get { return endCap; }
      set { endCap = value; }
    }

    public CapDefinition SecondEndCap
    {
      get { return secondEndCap; }
      set { secondEndCap = value; }
    }

    public List<IconDefinition> Icons
    {
      get { return icons; }
      set { icons = value; }
    }

    public System.Windows.Forms.Keys Key
    {
      get { return key; }
      set { key = value; }
    }

    public bool ControlModifier
    {
      get { return controlModifier; }
      set { controlModifier = value; }
    }

    public bool ShiftModifier
    {
      get { return shiftModifier; }
      set { shiftModifier = value; }
    }

    public bool AltModifier
    {
      get { return altModifier; }
      set { altModifier = value; }
    }

    /// <summary>
    /// Leaves id, name and the other fields at their defaults; GetFromXElement uses this overload
    /// and fills them afterwards.
    /// </summary>
    public ElementDefinition(CustomDiagramDefinition diagram)
    {
      this.diagramDefinition = diagram;
    }

    public ElementDefinition(CustomDiagramDefinition diagram, string typeId, bool isPlaceholder)
    {
      this.diagramDefinition = diagram;
      this.id = typeId;
      this.isPlaceholder = isPlaceholder;
    }

    /// <summary>
    /// Attributes come first and child elements after them, because an XmlTextWriter can only add
    /// attributes before the element has content.
    /// </summary>
    public void Save(System.Xml.XmlTextWriter xw)
    {
      xw.WriteStartElement("element");
      xw.WriteAttributeString("id", id);
      xw.WriteAttributeString("name", name);
      xw.WriteAttributeString("description", description);
      xw.WriteAttributeString("basic-type", GetBasicTypeString(basicType));
      xw.WriteAttributeString("derived-from", derivedFromType);
      xw.WriteAttributeString("rotation-side", rotateSideToBorder.ToString());
      xw.WriteAttributeString("editor-regex", inlineEditorRegex);
      xw.WriteAttributeString("caption-format", captionFormat);
      // Relationships write only line style and size; box-like types write shape, size, sizing and
      // container flags instead, so neither set is present for the other kind.
      if (basicType == BasicElementType.Relationship)
      {
        if (lineStyle != null)
          xw.WriteAttributeString("line-style", lineStyle.Name);
        xw.WriteAttributeString("line-size", lineSize.ToString(ElleRen.Core.ProjectXml.SimXmlWriter.InvariantNumberFormat));
      }
      else
      {
        xw.WriteAttributeString("shape-type", shapeType.ToString());
        xw.WriteAttributeString("default-size", XmlUtils.SizeToString(defaultSize));
        xw.WriteAttributeString("sizing", sizingType.ToString());
        xw.WriteAttributeString("is-container", XmlUtils.BooleanToString(isContainer));
        xw.WriteAttributeString("allowed-container-change", XmlUtils.BooleanToString(allowedContainerChange));
      }

      // Written only for border boxes; on load a missing value maps to Center.
      if (basicType == BasicElementType.BorderBox)
        xw.WriteAttributeString("border-alignment", BorderElementAlignmentToString(borderElementAlignment));

      xw.WriteAttributeString("label-anchor", LabelAnchorToString(labelAnchor));

      // Starts the first child element when a shortcut is set, so every attribute of "element"
      // must be written above this call.
      WriteShortcutKeys(xw);

      // A bitmap takes precedence over an SVG icon, so at most one of "icon" and "icon-svg" is
      // written.
      if (toolboxIcon != null)
      {
        if (toolboxIcon.Image != null)
        {
          XmlUtils.WriteImageElement(xw, "icon", toolboxIcon.Image, ImageFormat.Png);
        }
        else if (toolboxIcon.SvgIcon != null)
        {
          xw.WriteStartElement("icon-svg");
          // WriteRaw inserts the SVG text as markup without escaping; GetFromXElement later reads
          // the first child element of "icon-svg".
          xw.WriteRaw(toolboxIcon.SvgIcon.Svg.Data);
          xw.WriteEndElement();
        }
      }
      SaveStereotypes(xw, stereotypes);

      TaggedValue.SaveTaggedValues(xw, taggedValues);

      // GetFromXElement reads this back from a "graphic" child of "shape".
      if (shape != null)
      {
        xw.WriteStartElement("shape");
        shape.Save(xw, false);
        xw.WriteEndElement();
      }

      // Same precedence as the toolbox icon: a bitmap is written in place of any SVG.
      if (shapeImage != null)
      {
        if (shapeImage.Image != null)
        {
          XmlUtils.WriteImageElement(xw, "shape-image", shapeImage.Image, ImageFormat.Png);
        }
        else if (shapeImage.SvgIcon != null)
        {
          xw.WriteStartElement("shape-svg");
          xw.WriteRaw(shapeImage.SvgIcon.Svg.Data);
          xw.WriteEndElement();
        }
      }
      if (style != null)
      {
        xw.WriteStartElement("style");
        style.Save(xw, false);
        xw.WriteEndElement();
      }
      if (styleClass != null)
        xw.WriteElementString("style-class", styleClass);

      // Each cap is written only when set; on load the matching element name picks the slot.
      startCap?.Save(xw, "start-cap");
      secondStartCap?.Save(xw, "second-start-cap");
      endCap?.Save(xw, "end-cap");
      secondEndCap?.Save(xw, "second-end-cap");


      // Empty collections produce no wrapper element, and GetFromXElement treats a missing wrapper
      // as an empty list.
      if (icons.Count > 0)
      {
        xw.WriteStartElement("icons");
        foreach (IconDefinition icon in icons)
        {
          icon.Save(xw);
        }
        xw.WriteEndElement();
      }

      if (properties.Count > 0)
      {
        xw.WriteStartElement("properties");
        foreach (PropertyDefinition property in properties)
        {
          property.Save(xw);
        }
        xw.WriteEndElement();
      }
      
      xw.WriteEndElement();
    }

    /// <summary>
    /// Writes only each stereotype's name; a null or empty sequence writes nothing, not an empty
    /// "stereotypes" element.
    /// </summary>
    public static void SaveStereotypes(System.Xml.XmlTextWriter xw, IEnumerable<Stereotype> stereotypes)
    {
      if (stereotypes == null || !stereotypes.Any())
        return;

      xw.WriteStartElement("stereotypes");
      foreach (Stereotype stereotype in stereotypes)
      {
        xw.WriteStartElement("stereotype");
        xw.WriteAttributeString("name", stereotype.Name);
        xw.WriteEndElement();
      }
      xw.WriteEndElement();
    }

    /// <summary>
    /// Keys.None means no shortcut, so no element is written; a modifier attribute appears only
    /// when it is true, and its absence loads back as false.
    /// </summary>
    private void WriteShortcutKeys(System.Xml.XmlTextWriter xw)
    {
      if (key != System.Windows.Forms.Keys.None)
      {
        xw.WriteStartElement("shortcut-keys");
        xw.WriteAttributeString("key", Enum.GetName(typeof(System.Windows.Forms.Keys), Key));
        if (ControlModifier)
          xw.WriteAttributeString("control", "true");
        if (ShiftModifier)
          xw.WriteAttributeString("shift", "true");
        if (AltModifier)
          xw.WriteAttributeString("alt", "true");
        xw.WriteEndElement();
      }
    }

    /// <summary>
    /// Missing attributes fall back as follows: basic type Box, shape Rectangle, sizing FreeSize,
    /// rotation None, label anchor Custom, border alignment Center. A present but unknown enum name
    /// makes Enum.Parse throw ArgumentException.
    /// </summary>
    public static ElementDefinition GetFromXElement(CustomDiagramDefinition diagram, System.Xml.Linq.XElement xElem)
    {
      ElementDefinition result = new ElementDefinition(diagram);
      result.id = XmlUtils.GetValue(xElem.Attribute("id"));
      result.name = XmlUtils.GetValue(xElem.Attribute("name"));
      result.description = XmlUtils.GetValue(xElem.Attribute("description"));
      result.basicType = GetBasicTypeFromString(XmlUtils.GetValue(xElem.Attribute("basic-type")));
      result.isContainer = XmlUtils.GetBooleanValue(xElem.Attribute("is-container"), false);
      // A missing attribute yields false rather than the field's initial true, so a relationship,
      // whose Save never writes this attribute, loads with false.
      result.allowedContainerChange = XmlUtils.GetBooleanValue(xElem.Attribute("allowed-container-change"), false);
      result.derivedFromType = XmlUtils.GetValue(xElem.Attribute("derived-from"));
      result.inlineEditorRegex = XmlUtils.GetValue(xElem.Attribute("editor-regex"));
      result.captionFormat = XmlUtils.GetValue(xElem.Attribute("caption-format"));

      // Save writes ShapeType.ToString(), and Enum.Parse reverses it; the match is case-sensitive.
      string shapeTypeValue = XmlUtils.GetValue(xElem.Attribute("shape-type"));
      if (string.IsNullOrEmpty(shapeTypeValue))
        result.shapeType = ShapeType.Rectangle;
      else
        result.shapeType = (ShapeType)Enum.Parse(typeof(ShapeType), shapeTypeValue);

      string sizingValue = XmlUtils.GetValue(xElem.Attribute("sizing"));
      if (string.IsNullOrEmpty(sizingValue))
        result.sizingType = SizingType.FreeSize;
      else
        result.sizingType = (SizingType)Enum.Parse(typeof(SizingType), sizingValue);

      result.defaultSize = XmlUtils.SizeFromString(XmlUtils.GetValue(xElem.Attribute("default-size")));

      result.borderElementAlignment = BorderElementAlignmentFromString(XmlUtils.GetValue(xElem.Attribute("border-alignment")));

      result.labelAnchor = LabelAnchorFromString(XmlUtils.GetValue(xElem.Attribute("label-anchor")));

      string rotationSideValue = XmlUtils.GetValue(xElem.Attribute("rotation-side"));
      if (string.IsNullOrEmpty(rotationSideValue))
        result.rotateSideToBorder = RotationSide.None;
      else
        result.rotateSideToBorder = (RotationSide)Enum.Parse(typeof(RotationSide), rotationSideValue);

      result.lineStyle = CustomDashStyle.Parse(XmlUtils.GetValue(xElem.Attribute("line-style")));
      result.lineSize = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xElem.Attribute("line-size")), 1f);

      result.stereotypes = StereotypeUtils.GetStereotypesFromXElement(xElem.Element("stereotypes"));
      result.taggedValues = TaggedValue.GetTaggedValuesFromXElement(null, null, xElem.Element("tagged-values"));

      LoadShortcutKeys(result, xElem.Element("shortcut-keys"));

      // When both "icon" and "icon-svg" are present, the SVG assigned next replaces the bitmap.
      if (xElem.Element("icon") != null)
        result.toolboxIcon = (AnyImage) XmlUtils.GetImageFromXElement(xElem.Element("icon"));

      // Only the first child element inside "icon-svg" is used, which matches the single raw SVG
      // that Save writes.
      if (xElem.Element("icon-svg") != null)
        result.toolboxIcon = SvgIcon.FromElement(xElem.Element("icon-svg").Elements().FirstOrDefault());

      System.Xml.Linq.XElement shapeElement = xElem.Element("shape");
      if (shapeElement != null)
      {
        result.shape = Graphic.Load(shapeElement.Element("graphic"));
      }

      // As with the toolbox icon, a "shape-svg" element processed after this one overrides the
      // bitmap.
      if (xElem.Element("shape-image") != null)
        result.shapeImage = (AnyImage)XmlUtils.GetImageFromXElement(xElem.Element("shape-image"));

      if (xElem.Element("shape-svg") != null)
        result.shapeImage = SvgIcon.FromElement(xElem.Element("shape-svg").Elements().FirstOrDefault());

      System.Xml.Linq.XElement styleElement = xElem.Element("style");
      if (styleElement != null)
      {
        result.style = ItemStyle.FromXElement(styleElement, "CustomStyle", false);
      }

      result.styleClass = XmlUtils.GetValue(xElem.Element("style-class"));
      result.startCap = CapDefinition.GetFromXElement(xElem.Element("start-cap"));
      result.secondStartCap = CapDefinition.GetFromXElement(xElem.Element("second-start-cap"));
      result.endCap = CapDefinition.GetFromXElement(xElem.Element("end-cap"));
      result.secondEndCap = CapDefinition.GetFromXElement(xElem.Element("second-end-cap"));

      // Only "icon" children are read; other child elements of "icons" are ignored.
      System.Xml.Linq.XElement iconsElement = xElem.Element("icons");
      if (iconsElement != null)
      {
        foreach (System.Xml.Linq.XElement iconElement in iconsElement.Elements("icon"))
        {
          IconDefinition icon = IconDefinition.GetFromXElement(iconElement);
          result.icons.Add(icon);
        }
      }

      // Properties are appended to the list the constructor created, in document order.
      System.Xml.Linq.XElement propertiesElement = xElem.Element("properties");
      if (propertiesElement != null)
      {
        foreach (System.Xml.Linq.XElement propertyElement in propertiesElement.Elements("property"))
        {
          PropertyDefinition property = PropertyDefinition.GetFromXElement(propertyElement);
          result.properties.Add(property);
        }
      }

      return result;
    }

    /// <summary>
    /// Any unrecognised or missing string maps to Center, and BorderElementAlignmentToString turns
    /// Center into "center", so the round trip holds.
    /// </summary>
    private static BorderElementAlignment BorderElementAlignmentFromString(string value)
    {
      switch (value)
      {
        case "inside":
          return BorderElementAlignment.Inside;
        case "outside":
          return BorderElementAlignment.Outside;
        default:
          return BorderElementAlignment.Center;
      }
    }

    /// <summary>
    /// Center and any value not listed are written as "center".
    /// </summary>
    private static string BorderElementAlignmentToString(BorderElementAlignment value)
    {
      switch (value)
      {
        case BorderElementAlignment.Inside:
          return "inside";
        case BorderElementAlignment.Outside:
          return "outside";
        default:
          return "center";
      }
    }

    /// <summary>
    /// A missing attribute gives Custom, not the field's initial Bottom; Save always writes the
    /// attribute, so this only applies to nodes that lack it.
    /// </summary>
    private static LabelAnchorType LabelAnchorFromString(string value)
    {
      switch (value)
      {
        case "left":
          return LabelAnchorType.Left;
        case "right":
          return LabelAnchorType.Right;
        case "top":
          return LabelAnchorType.Top;
        case "bottom":
          return LabelAnchorType.Bottom;
        default:
          return LabelAnchorType.Custom;
      }
    }

    /// <summary>
    /// The strings match those accepted by LabelAnchorFromString, with Custom and any other value
    /// written as "custom".
    /// </summary>
    private static string LabelAnchorToString(LabelAnchorType value)
    {
      switch (value)
      {
          case LabelAnchorType.Left:
              return "left";
          case LabelAnchorType.Right:
              return "right";
          case LabelAnchorType.Top:
              return "top";
          case LabelAnchorType.Bottom:
              return "bottom";
          default:
              return "custom";
      }
    }

    /// <summary>
    /// When the element is absent, key keeps its default of Keys.None and all modifiers stay false,
    /// so GetShortcutKey returns Keys.None.
    /// </summary>
    private static void LoadShortcutKeys(ElementDefinition result, System.Xml.Linq.XElement xElement)
    {
      if (xElement == null)
        return;

      result.key = KeysUtils.GetKeyFromString(XmlUtils.GetValue(xElement.Attribute("key")));
      result.altModifier = XmlUtils.GetBooleanValue(xElement.Attribute("alt"), false);
      result.controlModifier = XmlUtils.GetBooleanValue(xElement.Attribute("control"), false);
      result.shiftModifier = XmlUtils.GetBooleanValue(xElement.Attribute("shift"), false);
    }

    /// <summary>
    /// The strings equal the enum names and are read back by GetBasicTypeFromString; any other
    /// value throws, which aborts Save partway through the element.
    /// </summary>
    private string GetBasicTypeString(BasicElementType basicType)
    {
      switch (basicType)
      {
        case BasicElementType.Box:
          return "Box";
        case BasicElementType.LabeledBox:
          return "LabeledBox";
        case BasicElementType.BorderBox:
          return "BorderBox";
        case BasicElementType.Relationship:
          return "Relationship";
        case BasicElementType.Derived:
          return "Derived";
        default:
          throw new NotImplementedException();
      }
    }

    /// <summary>
    /// Missing or unknown strings become Box instead of throwing, unlike the Enum.Parse calls in
    /// GetFromXElement.
    /// </summary>
    private static BasicElementType GetBasicTypeFromString(string basicType)
    {
      switch (basicType)
      {
        case "Box":
          return BasicElementType.Box;
        case "LabeledBox":
          return BasicElementType.LabeledBox;
        case "BorderBox":
          return BasicElementType.BorderBox;
        case "Relationship":
          return BasicElementType.Relationship;
        case "Derived":
          return BasicElementType.Derived;
        default:
          return BasicElementType.Box;
      }
    }

    public override string ToString()
    {
      return this.name;
    }

    /// <summary>
    /// Equal when the runtime types match and the ids are equal under ordinal string comparison;
    /// the owning diagram is not compared, and two null ids count as equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj == null || GetType() != obj.GetType())
        return false;
      else if (((ElementDefinition)obj).id != this.id)
        return false;
      else
        return true;
    }

    /// <summary>
    /// Uses the same id as Equals, so equal definitions share a hash code; a null id hashes to 0.
    /// </summary>
    public override int GetHashCode()
    {
      return (this.id == null ? 0 : this.id.GetHashCode());
    }

    /// <summary>
    /// Combines the stored key with the modifier flags; for example, F5 with control and shift
    /// gives Keys.F5 | Keys.Control | Keys.Shift.
    /// </summary>
    public System.Windows.Forms.Keys GetShortcutKey()
    {
      System.Windows.Forms.Keys key = this.key;
      if (controlModifier)
        key = key | System.Windows.Forms.Keys.Control;
      if (shiftModifier)
        key = key | System.Windows.Forms.Keys.Shift;
      if (altModifier)
        key = key | System.Windows.Forms.Keys.Alt;
      return key;
    }

    /// <summary>
    /// Ends with the list set to null, the same state that RemoveTaggedValue and SetTaggedValues
    /// use for "none".
    /// </summary>
    public void ClearTaggedValues()
    {
      if (taggedValues == null)
        return;

      this.taggedValues.Clear();
      this.taggedValues = null;
    }

    public void AddTaggedValue(TaggedValue taggedValue)
    {
      if (taggedValues == null)
        taggedValues = new List<TaggedValue>();

      this.taggedValues.Add(taggedValue);
    }

    /// <summary>
    /// List.AddRange throws ArgumentNullException when the argument is null, even after the list
    /// has been created.
    /// </summary>
    public void AddTaggedValues(IEnumerable<TaggedValue> taggedValues)
    {
      if (this.taggedValues == null)
        this.taggedValues = new List<TaggedValue>();

      this.taggedValues.AddRange(taggedValues);
    }

    /// <summary>
    /// Dropping the last entry resets the list to null, so empty and null both mean that there are
    /// no tagged values.
    /// </summary>
    public void RemoveTaggedValue(TaggedValue taggedValue)
    {
      if (this.taggedValues == null)
        return;

      this.taggedValues.Remove(taggedValue);
      if (this.taggedValues.Count == 0)
        this.taggedValues = null;
    }

    /// <summary>
    /// Copies the sequence into a new list, so later changes to the caller's collection are not
    /// seen; null and empty input both leave null.
    /// </summary>
    public void SetTaggedValues(IEnumerable<TaggedValue> newTaggedValues)
    {
      if (newTaggedValues == null)
      {
        taggedValues = null;
        return;
      }

      taggedValues = new List<TaggedValue>(newTaggedValues);
      if (taggedValues.Count == 0)
        taggedValues = null;
    }

    public void AddStereotype(Stereotype stereotype)
    {
      this.stereotypes.Add(stereotype);
    }

    public void AddStereotypes(IEnumerable<Stereotype> newStereotypes)
    {
      this.stereotypes.AddRange(newStereotypes);
    }

    /// <summary>
    /// The index must lie between 0 and the current count inclusive, or List.Insert throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public void InsertStreotype(int index, Stereotype stereotype)
    {
      this.stereotypes.Insert(index, stereotype);
    }

    public void RemoveStereotype(Stereotype stereotype)
    {
      this.stereotypes.Remove(stereotype);
    }

    public void ClearStereotypes()
    {
      this.stereotypes.Clear();
    }
  }
}
