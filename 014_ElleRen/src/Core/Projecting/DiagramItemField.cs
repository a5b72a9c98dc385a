/*
 * Describes one editable field on a concrete diagram element: the element, the object behind the
 * field, its name and index, plain or formatted text, screen bounds, font and editing flags.
 * Instances are built through constructor overloads or the multiline factory methods. Most
 * properties are read-only from outside after construction; only ContextLabel, SelectedValue,
 * Bounds, ConfirmationPreferred, SupportJumpToNext and Values remain publicly settable. IsGripAt
 * hit-tests the drag handle of moveable fields, and IsNameField picks out the field named Name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Labels;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Projecting
{
    public class DiagramItemField
    {
        private IConcreteDiagramElement parent;
        private object fieldObject;
        private ElementLabel contextLabel;
        private string name;
        private int index;
        private string value;
        private FormattedText formattedValue;
        private string selectedValue;
        private Rectangle bounds;
        private bool moveable;
        private bool multilineText;
        private bool confirmationPreferred;
        private Font font;
        private bool supportJumpToNext;
        /// <summary>
        /// Optional list of choices for the field, stored by reference rather than copied.
        /// </summary>
        private List<string> values;

        public IConcreteDiagramElement Parent
        {
            get { return parent; }
            private set { parent = value; }
        }
        public object FieldObject
        {
            get { return fieldObject; }
            private set { fieldObject = value; }
        }
        public ElementLabel ContextLabel
        {
            get { return contextLabel; }
            set { contextLabel = value; }
        }
        public string Name
        {
            get { return name; }
            private set { name = value; }
        }
        public int Index
        {
            get { return index; }
            private set { index = value; }
        }
        public string Value
        {
            get { return value; }
            private set { this.value = value; }
        }
        public FormattedText FormattedValue
        {
            get { return formattedValue; }
            private set { formattedValue = value; }
        }
        public string SelectedValue
        {
            get { return selectedValue; }
            set { selectedValue = value; }
        }
        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }
        public bool Moveable
        {
            get { return moveable; }
            private set { moveable = value; }
        }
        public bool MultilineText
        {
            get { return multilineText; }
            private set { multilineText = value; }
        }
        public bool ConfirmationPreferred
        {
            get { return confirmationPreferred; }
            set { confirmationPreferred = value; }
        }
        public Font Font
        {
            get { return font; }
            private set { font = value; }
        }
        public bool SupportJumpToNext
        {
            get { return supportJumpToNext; }
            set { supportJumpToNext = value; }
        }
        public List<string> Values
        {
            get { return values; }
            set { values = value; }
        }

        /// <summary>
        /// Leaves every value at its default: null references, zero index, empty bounds and false
        /// flags.
        /// </summary>
        public DiagramItemField()
        {
        }
        /// <summary>
        /// Copies each property from another field one by one; reference values such as Values,
        /// Font and Parent end up shared with the source instance.
        /// </summary>
        public DiagramItemField(DiagramItemField field)
        {
            this.Bounds = field.Bounds;
            this.ConfirmationPreferred = field.ConfirmationPreferred;
            this.FieldObject = field.FieldObject;
            this.Font = field.Font;
            this.Index = field.Index;
            this.Moveable = field.Moveable;
            this.MultilineText = field.MultilineText;
            this.Name = field.Name;
            this.Parent = field.Parent;
            this.SelectedValue = field.SelectedValue;
            this.SupportJumpToNext = field.SupportJumpToNext;
            this.Value = field.Value;
            this.Values = field.Values;
            this.contextLabel = field.contextLabel;
        }
        /// <summary>
        /// Fields not set here keep their defaults, so index is 0 and bounds are empty.
        /// </summary>
        public DiagramItemField(IConcreteDiagramElement parent, object fieldObject, string name, string value)
        {
            this.parent = parent;
            this.fieldObject = fieldObject;
            this.name = name;
            this.value = value;
        }
        public DiagramItemField(IConcreteDiagramElement parent, object fieldObject, string name, string value, Rectangle bounds)
            : this(parent, fieldObject, name, value)
        {
            this.bounds = bounds;
        }
        public DiagramItemField(IConcreteDiagramElement parent, object fieldObject, string name, string value, Rectangle bounds, List<string> values)
            : this(parent, fieldObject, name, value, bounds)
        {
            this.values = values;
        }
        public DiagramItemField(IConcreteDiagramElement parent, object fieldObject, string name, string value, Rectangle bounds, Font font)
            : this(parent, fieldObject, name, value, bounds)
        {
            this.font = font;
        }
        public DiagramItemField(IConcreteDiagramElement parent, object fieldObject, string name, int index, string value)
        {
            this.parent = parent;
            this.fieldObject = fieldObject;
            this.name = name;
            this.index = index;
            this.value = value;
        }
        public DiagramItemField(IConcreteDiagramElement parent, object fieldObject, string name, int index, string value, Font font)
            : this(parent, fieldObject, name, index, value)
        {
            this.font = font;
        }
        /// <summary>
        /// Rectangle.Round rounds each coordinate to the nearest integer; for example, RectangleF
        /// (10.4, 5.6, 20.7, 8.2) becomes Rectangle (10, 6, 21, 8).
        /// </summary>
        public DiagramItemField(IConcreteDiagramElement parent, object fieldObject, string name, int index, string value, RectangleF bounds)
            : this(parent, fieldObject, name, index, value)
        {
            this.bounds = Rectangle.Round(bounds);
        }
        public DiagramItemField(IConcreteDiagramElement parent, object fieldObject, string name, int index, string value, RectangleF bounds, bool moveable)
            : this(parent, fieldObject, name, index, value, bounds)
        {
            this.moveable = moveable;
        }
        /// <summary>
        /// Assigns every value itself instead of chaining, rounding the bounds the same way as the
        /// other RectangleF overloads.
        /// </summary>
        public DiagramItemField(IConcreteDiagramElement parent, object fieldObject, string name, int index, string value, RectangleF bounds, Font font)
        {
            this.parent = parent;
            this.fieldObject = fieldObject;
            this.name = name;
            this.index = index;
            this.value = value;
            this.bounds = Rectangle.Round(bounds);
            this.font = font;
        }
        /// <summary>
        /// Stores the text as FormattedText; Value stays null for fields built this way.
        /// </summary>
        public DiagramItemField(IConcreteDiagramElement parent, object fieldObject, string name, int index, FormattedText value, RectangleF bounds)
        {
            this.parent = parent;
            this.fieldObject = fieldObject;
            this.name = name;
            this.index = index;
            this.formattedValue = value;
            this.bounds = Rectangle.Round(bounds);
        }
        public DiagramItemField(IConcreteDiagramElement parent, object fieldObject, string name, int index, string value, RectangleF bounds, Font font, bool moveable)
            : this(parent, fieldObject, name, index, value, bounds, font)
        {
            this.moveable = moveable;
        }
        /// <summary>
        /// The object initializer runs after the constructor, so MultilineText and
        /// confirmationPreferred are set on top of the defaults the constructor left.
        /// </summary>
        public static DiagramItemField GetMultiLineTextField(IConcreteDiagramElement parent, object fieldObject, string name, string value, Rectangle bounds, bool confirmationPreferred)
        {
            return new DiagramItemField(parent, fieldObject, name, value, bounds)
            {
                MultilineText = true,
                confirmationPreferred = confirmationPreferred,
            };
        }
        /// <summary>
        /// Same as the overload above, and it also sets the font.
        /// </summary>
        public static DiagramItemField GetMultiLineTextField(IConcreteDiagramElement parent, object fieldObject, string name, string value, Rectangle bounds, Font font, bool confirmationPreferred)
        {
            return new DiagramItemField(parent, fieldObject, name, value, bounds)
            {
                MultilineText = true,
                font = font,
                confirmationPreferred = confirmationPreferred,
            };
        }
        /// <summary>
        /// Only moveable fields have a grip: a strip 12 pixels wide along the right edge that spans
        /// the full height. For bounds (100, 50, 80, 20), the strip is (168, 50, 12, 20). The point
        /// (175, 60) hits it, and (180, 60) misses because Rectangle.Contains excludes the right
        /// edge.
        /// </summary>
        public bool IsGripAt(Point location)
        {
            if (!moveable)
                return false;
            Rectangle rect = new Rectangle(bounds.Right - 12, bounds.Y, 12, bounds.Height);
            return rect.Contains(location);
        }
        /// <summary>
        /// Case-sensitive comparison of the field name against the literal Name.
        /// </summary>
        public bool IsNameField()
        {
            return name == "Name";
        }
    }
}
