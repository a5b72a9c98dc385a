/*
 * Represents one cell of a calculation table: the raw text the user entered, whether that text is
 * a formula, the value computed from it, any error text, and an optional own style or style class.
 * Most setters check the owning project's lock manager, mark the owner table changed and then
 * raise a notification through the project's change notifier, so a cell with no owner table
 * changes silently and is never locked. Data changes are reported to the table through
 * OnCellDataChanged, and literal cells get their value from ParseAndSetLiteralValue. Any change to
 * the computed value or error text invalidates the layout of every instance of the table. The
 * displayed style is resolved lazily against the project's style set, or the default set, and
 * cached until that set or its version changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using System.Runtime.CompilerServices;
using GarreTix.Common.Cloning;
using GarreTix.Common.Utils;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Validation;
using ElleRen.ProjectXml;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    [Serializable]
    public class CdTableCell : IChangeNotifiable, ISynchronizable, IStyleableField, IChangeTrackable, IElementField
    {
        /// <summary>
        /// Holds the table's model base rather than the table itself; the Owner getter unwraps it
        /// through Model, so it yields null when that model is not a CdTable.
        /// </summary>
        [OnlyReferenceCopy]
        private ModelElementBase owner;
        
        /// <summary>
        /// Cleared to null whenever Data changes; null means either not yet evaluated or empty.
        /// </summary>
        private object _computedValue;
        private string _errorMessage;
        [UniqueIdField]
        [field: UniqueIdField]
        public string Uid { get; set; }
        /// <summary>
        /// Alias of Uid, so lock checks for the cell are keyed by its GUID.
        /// </summary>
        public string ObjectUniqueID { get => Uid; set => Uid = value; }

        public CdTable Owner
        {
            get => owner?.Model as CdTable;
            set
            {
                // Compares base to base, so reassigning the same table does nothing; this setter
                // raises a notification but does not mark the table changed.
                if (owner != value?.Base && !IsLocked())
                {
                    owner = value?.Base;
                    OnPropertyChanged(value, nameof(Owner));
                }
            }
        }

        public object ComputedValue
        {
            get => _computedValue;
            internal set
            {
                // Equals compares boxed values, so setting 2.0 over 2.0 does nothing and triggers
                // no layout pass.
                if (!Equals(_computedValue, value))
                {
                    _computedValue = value;
                    // A string starting with '#' is taken as error text and copied into
                    // _errorMessage; other values leave the previous error text in place, which is
                    // why ParseAndSetLiteralValue resets ErrorMessage after each assignment.
                    if (value is string strVal && strVal.StartsWith("#"))
                    {
                        _errorMessage = strVal;
                    }
                    Owner?.InvalidateLayoutOfAllInstances();
                }
            }
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            internal set
            {
                if (!Equals(_errorMessage, value))
                {
                    _errorMessage = value;
                    Owner?.InvalidateLayoutOfAllInstances();
                }
            }
        }

        [ComparisonKey]
        public CdTableKey Key { get => key; set => key = value; }

        [Comparable]
        public string Data
        {
            get => data;
            set
            {
                if (data != value && !IsLocked())
                {
                    // The table is marked changed before the value is stored, and the old text is
                    // kept so OnCellDataChanged receives both sides of the change.
                    MarkAsChanged();
                    string oldData = data;
                    data = value;
                    // Formula status follows the text: "=A1+1" gives true, "12" or empty gives
                    // false; this goes through the IsFormula setter, so that raises its own
                    // notification.
                    IsFormula = (!string.IsNullOrEmpty(data) && data.StartsWith("="));
                    // Writes the field directly rather than through the ComputedValue setter, so
                    // no layout invalidation happens here and the error text is kept.
                    _computedValue = null; // Mark as needing evaluation
                    Owner?.OnCellDataChanged(this, oldData, data);
                    OnPropertyChanged(value, nameof(Data));
                }
            }
        }

        [Comparable]
        public bool IsFormula          
        {
            get => isFormula;
            set
            {
                if (isFormula != value && !IsLocked())
                {
                    isFormula = value;
                    OnPropertyChanged(value, nameof(IsFormula));       
                }
            }
        }
        [Comparable]
        public ItemStyle Style
        {
            get
            {
                // The cell resolves a style from the style set only when it has no own style; an
                // own style always wins.
                if (style == null)
                {
                    StyleSet activeStyleSet = GetActiveStyleSet();
                    // The cache is reused only while the same style set object is active and its
                    // Version is unchanged; for example, a cache built at version 3 is rebuilt
                    // once the set reaches version 4.
                    if (resolvedStyle == null ||
                        !ReferenceEquals(activeStyleSet, resolvedByStyleSet) ||
                        resolvedByStyleSet == null ||
                        resolvedByStyleSet.Version != resolvedByStyleSetVersion)
                    {
                        resolvedStyle = ResolveStyle(ref resolvedByStyleSet, ref resolvedByStyleSetVersion);
                    }
                    // With no style set available, ResolveStyle returns null and so does this
                    // getter.
                    return resolvedStyle ?? style;
                }
                return style;
            }
            set
            {
                if (ReferenceEquals(style, value) == false && !IsLocked())
                {
                    MarkAsChanged();
                    style = value;
                    OnPropertyChanged(value, nameof(Style));
                }
            }
        }

        public bool HasDefaultStyle
        {
            get
            {
                // EmptyStyle counts as no style, but a style class alone makes the cell
                // non-default.
                return (style == null || ReferenceEquals(style, ItemStyle.EmptyStyle)) && string.IsNullOrEmpty(styleClass);
            }
        }

        [NonSerialized]
        private ItemStyle resolvedStyle;
        
        /// <summary>
        /// Version of resolvedByStyleSet when resolvedStyle was computed; the Style getter compares
        /// it to detect edits to the style set.
        /// </summary>
        private int resolvedByStyleSetVersion;

        [NonSerialized]
        private StyleSet resolvedByStyleSet;

        private ItemStyle style;

        private string styleClass;

        /// <summary>
        /// Returns only the cell's own style, which is null when the cell relies on resolution,
        /// unlike Style.
        /// </summary>
        public ItemStyle NativeStyle
        {
            get => style;
        }

        [Comparable]
        public string StyleClass
        {
            get => styleClass;
            set
            {
                if (styleClass != value && !IsLocked())
                {
                    MarkAsChanged();
                    styleClass = value;
                    // Drops the cached resolution so the next Style read resolves against the new
                    // class.
                    resolvedStyle = null;
                    OnPropertyChanged(value, nameof(StyleClass));
                }
            }
        }

        public ChangeTrackingState ChangeTrackingState
        {
            // The state lives on the owner's base element; a cell without an owner reports
            // Unchanged.
            get => owner?.ChangeTrackingState ?? ChangeTrackingState.Unchanged;
            set
            {
                // Assigning the property to itself pins versionedEntityId to its current value
                // (the Uid if none was set) before the state is stored; this setter needs owner to
                // be set.
                VersionedEntityId = VersionedEntityId;
                owner.ChangeTrackingState = value;
            }
        }
        [ComparisonKey]
        public string VersionedEntityId
        {
            // Falls back to Uid until a value is assigned.
            get => versionedEntityId ?? Uid;
            set => versionedEntityId = value;
        }
        public IChangeTrackingPrincipal PreviousState
        {
            get => this.Owner.PreviousState;
            set => this.Owner.PreviousState = value;
        }
        private string versionedEntityId;

        private string data;
        private bool isFormula;

        public CdTableCell(CdTableKey key)
        {
            this.key = key;
            // Each new cell gets a fresh GUID, including cells created while loading from XML.
            Uid = Guid.NewGuid().ToString();
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("cell");
            // Indices use invariant formatting so CdTableKey.GetFromXElement reads them back in
            // any culture; 'f' is written only for formulas, and a missing 'f' loads as false.
            xw.WriteAttributeString("c", Key.ColumnIndex.ToString(NumberFormatInfo.InvariantInfo));
            xw.WriteAttributeString("r", Key.RowIndex.ToString(NumberFormatInfo.InvariantInfo));
            if (IsFormula)
            {
                xw.WriteAttributeString("f", "true");
            }
            // Stores the raw text, not ComputedValue.
            xw.WriteAttributeString("v", data);
            SimXmlWriter.SaveStyle(xw, this);
            xw.WriteEndElement();
        }

        public static CdTableCell GetFromXElement(XElement xElem, CdTableKey key)
        {
            // Fields are set directly, bypassing the setters, so loading marks nothing changed,
            // sends no notifications, ignores locks and leaves ComputedValue null; the formula
            // flag comes from the 'f' attribute, not from the text.
            var cell = new CdTableCell(key)
            {
                isFormula = XmlUtils.GetBooleanValue(xElem.Attribute("f"), false),
                data = XmlUtils.GetValue(xElem.Attribute("v"))
            };
            SimXmlReader.LoadStyleTo(cell, xElem.Element("style"), false);
            return cell;
        }

        public void OnPropertyChanged(object newValue, [CallerMemberName] string propertyName = "")
        {
            // Does nothing when the cell has no owner table or the project has no notifier.
            ChangeNotifier?.NotifyPropertyChange(this, propertyName, newValue);
        }

        public ObjectChangeNotifier ChangeNotifier
        {
            get => Owner?.Project?.ChangeNotifier;
        }

        public bool IsLocked()
        {
            // Reports unlocked when there is no owner, project or lock manager.
            return Owner?.Project?.LockManager?.IsObjectLocked(ObjectUniqueID) ?? false;
        }

        public void MarkAsChanged()
        {
            Owner?.MarkAsChanged();
        }

        internal void ParseAndSetLiteralValue()
        {
            // Formula cells are not touched here; only an empty non-formula cell has its value and
            // error cleared.
            if (this.IsFormula || string.IsNullOrEmpty(this.Data))
            {
                if (!this.IsFormula && string.IsNullOrEmpty(this.Data))
                {
                     ComputedValue = null; // Empty cell
                     ErrorMessage = null;
                }
                return;
            }

            // NumberStyles.Any with the invariant culture accepts forms such as " 1,234.5 " or
            // "1e3", which become 1234.5 and 1000 as doubles.
            if (double.TryParse(this.Data, NumberStyles.Any, CultureInfo.InvariantCulture, out double numValue))
            {
                ComputedValue = numValue;
                ErrorMessage = null;
            }
            else
            {
                // Any other text is kept as a string; a literal "#N/A" first sets the error text
                // through the ComputedValue setter, and the next line clears it again.
                ComputedValue = this.Data; 
                ErrorMessage = null;
            }
        }

        private StyleSet GetActiveStyleSet()
        {
            // Uses the project's style set, falling back to StyleSet.Default when there is no
            // owner, no project or no project style set.
            if (Owner?.Project == null)
            {
                return StyleSet.Default == null ? null : StyleSet.Default;
            }
            else
            {
                if (Owner?.Project?.StyleSet == null)
                {
                    return StyleSet.Default == null ? null : StyleSet.Default;
                }
                return Owner?.Project?.StyleSet;
            }
        }

        private ItemStyle ResolveStyle(ref StyleSet resolvedByStyleSet, ref int resolvedByStyleSetVersion)
        {
            // Writes through the ref parameters, which the Style getter passes as its cache
            // fields, so the cache key is updated as a side effect.
            resolvedByStyleSet = GetActiveStyleSet();
            if (resolvedByStyleSet == null)
            {
                return null;
            }
            resolvedByStyleSetVersion = resolvedByStyleSet.Version;
            ItemStyle styleForField = resolvedByStyleSet.GetStyleForField(this);
            // When the style set offers only its generic default for this cell, a default derived
            // from the owning table's style is used instead.
            if (ReferenceEquals(styleForField, resolvedByStyleSet.DefaultStyle) && Owner != null)
            {
                return resolvedByStyleSet.GetDefaultStyleForField(Owner.Style);
            }
            return styleForField;
        }

        public bool IsChangeOf(IChangeTrackable item)
        {
            // Two cells are the same tracked item when their Uids match, whatever their key or
            // data.
            return item is CdTableCell properties && properties.Uid == this.Uid;
        }

        public void SetValue(object newValue)
        {
            // Goes through Data, so the value is stored as text and the formula flag is derived
            // again; null clears the cell.
            this.Data = newValue?.ToString();
        }
        /// <summary>
        /// A cell accepts no dropped elements or fields and references no model elements, so these
        /// members return null, false or an empty list.
        /// </summary>
        public string GetActionNameForRepresentingElementSetting(IConcreteDiagramElement element)
        {
            return null;
        }

        public string GetActionNameForRepresentingElementSetting(IModelElement element)
        {
            return null;
        }
        public bool CanBeElementDroppedToThisField(IConcreteDiagramElement element)
        {
            return false;
        }
        public bool CanBeElementDroppedToThisField(IModelElement element)
        {
            return false;
        }
        public bool CanBeFieldDroppedToThisField(IElementField element)
        {
            return false;
        }
        public DropElementResult DropElementToThisField(IConcreteDiagramElement element)
        {
            return null;
        }
        public DropElementResult DropElementToThisField(IModelElement element)
        {
            return null;
        }
        public DropElementResult DropFieldToThisField(IElementField element)
        {
            return null;
        }
        public List<IModelElement> GetAllReferencedElements()
        {
            return new List<IModelElement>();
        }
        public bool IsConditionFulfilled(string condition)
        {
            return false;
        }
        public ItemStyle GetDefaultFieldStyle()
        {
            // Starts from a copy of the empty style; with an owner, the name and text styles copy
            // the table's text style flagged to use defaults, and the padding comes from the
            // table's FieldPadding.
            ItemStyle s = new ItemStyle(ItemStyle.EmptyStyle);
            if (owner != null)
            {
                s.NameStyle = new TextStyle(Owner.Style.TextStyle);
                s.NameStyle.UseDefaultStyle = true;
                s.TextStyle = new TextStyle(Owner.Style.TextStyle);
                s.TextStyle.UseDefaultStyle = true;
                s.Padding = Owner.Style.FieldPadding;
            }
            return s;
        }
        public bool IsFilteredOut { get; set; }
        public FieldPartType DefaultFieldPart { get; }
        public ModelElementBase OwnerElement { get; set; }

        public IElementCompartment OwningCompartment { get; set; }

        private CdTableKey key;
    }
}
