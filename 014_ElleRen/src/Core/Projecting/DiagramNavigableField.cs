using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.Projecting.Fields;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// A part of a diagram element that the user can edit in place and step to with the
    /// keyboard: which element and object it belongs to, its name, value, choices and place.
    /// The newer form of <see cref="DiagramItemField"/>: its value may be any object.
    /// </summary>
    public class DiagramNavigableField
    {
        public IConcreteDiagramElement Parent { get; set; }

        /// <summary>The object edited through this field (a model field, a tab, the model element ...), or null.</summary>
        public object FieldObject { get; set; }

        /// <summary>The drawn field that shows this one, when there is one.</summary>
        public ConcreteField ConcreteField { get; set; }

        public ElementLabel ContextLabel { get; set; }

        public string Name { get; set; }

        public int Index { get; set; }

        /// <summary>The edited value: text, formatted text or another object.</summary>
        public object Value { get; set; }

        /// <summary>The value as plain text; null for formatted text.</summary>
        public string TextValue => Value is FormattedText ? null : Value?.ToString();

        public FormattedText FormattedValue => Value as FormattedText;

        /// <summary>The value when it is built of parts (name, type ...), so that one part can be selected for editing.</summary>
        public StructuredString StructuredValue => Value as StructuredString;

        /// <summary>The part that editing selects first: the edited field's, else the name.</summary>
        public FieldPartType DefaultFieldPart => (FieldObject as IElementField)?.DefaultFieldPart ?? FieldPartType.Name;

        /// <summary>The choices offered for the value; null when the value is typed freely.</summary>
        public IList<object> Values { get; set; }

        /// <summary>The choices as text; setting them replaces <see cref="Values"/>.</summary>
        public List<string> TextValues
        {
            get { return Values?.Select(v => v?.ToString()).ToList(); }
            set { Values = value?.Cast<object>().ToList(); }
        }

        public string SelectedValue { get; set; }

        public int SelectedTextFrom { get; set; }

        public int SelectedTextLength { get; set; }

        public Rectangle Bounds { get; set; }

        public bool Moveable { get; set; }

        public bool MultilineText { get; set; }

        public bool ConfirmationPreferred { get; set; }

        public Font Font { get; set; }

        public bool SupportJumpToNext { get; set; }

        public DiagramNavigableField(IConcreteDiagramElement parent, object fieldObject, string name, object value)
        {
            Parent = parent;
            FieldObject = fieldObject;
            Name = name;
            Value = value;
        }

        public DiagramNavigableField(IConcreteDiagramElement parent, object fieldObject, string name, object value, Rectangle bounds)
            : this(parent, fieldObject, name, value)
        {
            Bounds = bounds;
        }

        public DiagramNavigableField(IConcreteDiagramElement parent, object fieldObject, string name, object value, Rectangle bounds, List<string> values)
            : this(parent, fieldObject, name, value, bounds)
        {
            TextValues = values;
        }

        public DiagramNavigableField(IConcreteDiagramElement parent, object fieldObject, string name, object value, Rectangle bounds, Font font)
            : this(parent, fieldObject, name, value, bounds)
        {
            Font = font;
        }

        public DiagramNavigableField(IConcreteDiagramElement parent, object fieldObject, string name, object value, Rectangle bounds, Font font, bool moveable)
            : this(parent, fieldObject, name, value, bounds, font)
        {
            Moveable = moveable;
        }

        /// <summary>Float bounds are rounded to whole pixels.</summary>
        public DiagramNavigableField(IConcreteDiagramElement parent, object fieldObject, string name, int index, object value, RectangleF bounds)
            : this(parent, fieldObject, name, value, Rectangle.Round(bounds))
        {
            Index = index;
        }

        public DiagramNavigableField(IConcreteDiagramElement parent, object fieldObject, string name, int index, object value, RectangleF bounds, Font font, bool moveable)
            : this(parent, fieldObject, name, index, value, bounds)
        {
            Font = font;
            Moveable = moveable;
        }

        /// <summary>A field whose text may span several lines; Enter confirms it only when confirmationPreferred.</summary>
        public static DiagramNavigableField GetMultiLineTextField(IConcreteDiagramElement parent, object fieldObject, string name, object value, Rectangle bounds, bool confirmationPreferred = false)
        {
            return new DiagramNavigableField(parent, fieldObject, name, value, bounds)
            {
                MultilineText = true,
                ConfirmationPreferred = confirmationPreferred,
            };
        }

        public static DiagramNavigableField GetMultiLineTextField(IConcreteDiagramElement parent, object fieldObject, string name, object value, Rectangle bounds, Font font, bool confirmationPreferred = false)
        {
            DiagramNavigableField field = GetMultiLineTextField(parent, fieldObject, name, value, bounds, confirmationPreferred);
            field.Font = font;
            return field;
        }

        /// <summary>
        /// Checks new text for the edited field before it is set: an editable field checks it
        /// itself (unknown types ...); any other text can always be set.
        /// </summary>
        public FieldParsingCheckResult CheckParsing(Project project, string text)
        {
            FieldParsingCheckResult result = FieldObject is IEditableField editable
                ? editable.CheckParsing(project, Parent, text)
                : new FieldParsingCheckResult(FieldObject, Parent, true);
            result.DiagramField = this;
            return result;
        }

        /// <summary>Matches the field name exactly and case-sensitively.</summary>
        public bool IsNameField()
        {
            return Name == "Name";
        }
    }
}
