/*
 * Static helpers fill WinForms combo boxes with the fixed choices that the UML property dialogs
 * show. Enum-backed lists pair a label from the "Global"/"Uml" localizer with its enum value in an
 * ObjectComboItem, so the box displays text while the dialog reads back the value. Multiplicity is
 * offered as raw strings, and types come from the project's type manager. Each method only appends
 * items, so it should run once on an empty box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using GarreTix.Common.Utils;

namespace ElleRen.Dialogs.Properties
{
    public static class InitializationHelper
    {
        /// <summary>
        /// The default entry is added first, so it sits at index 0, ahead of the two explicit
        /// choices.
        /// </summary>
        internal static void InitializeOrdering(ComboBox orderingComboBox)
        {
            GarreTix.Localization.SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer("Global", "Uml");
            orderingComboBox.Items.Add(new ObjectComboItem(localizer.Get("DefaultOrdering", true), Ordering.Default));
            orderingComboBox.Items.Add(new ObjectComboItem(localizer.Get("Unordered", true), Ordering.Unordered));
            orderingComboBox.Items.Add(new ObjectComboItem(localizer.Get("Ordered", true), Ordering.Ordered));
        }

        internal static void InitializeUniqueness(ComboBox uniquenessComboBox)
        {
            GarreTix.Localization.SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer("Global", "Uml");
            uniquenessComboBox.Items.Add(new ObjectComboItem(localizer.Get("DefaultUniqueness", true), Uniqueness.Default));
            uniquenessComboBox.Items.Add(new ObjectComboItem(localizer.Get("Nonunique", true), Uniqueness.Nonunique));
            uniquenessComboBox.Items.Add(new ObjectComboItem(localizer.Get("Unique", true), Uniqueness.Unique));
        }

        internal static void InitializeMultiplicity(ComboBox multiplicityComboBox)
        {
            // The blank first entry offers no multiplicity at all. Because the items are plain
            // strings rather than ObjectComboItem, the chosen text is the multiplicity notation
            // itself, for example "0..*".
            multiplicityComboBox.Items.Add("");
            multiplicityComboBox.Items.Add("0..1");
            multiplicityComboBox.Items.Add("1");
            multiplicityComboBox.Items.Add("1..*");
            multiplicityComboBox.Items.Add("0..*");
            multiplicityComboBox.Items.Add("*");
        }

        /// <summary>
        /// Same pattern as ordering and uniqueness, with None first and then Shared and Composite.
        /// </summary>
        internal static void InitializeAggregationKind(ComboBox comboBox)
        {
            GarreTix.Localization.SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer("Global", "Uml");
            comboBox.Items.Add(new ObjectComboItem(localizer.Get("AggregationKindNone", true), UmlAggregationKind.None));
            comboBox.Items.Add(new ObjectComboItem(localizer.Get("AggregationKindShared", true), UmlAggregationKind.Shared));
            comboBox.Items.Add(new ObjectComboItem(localizer.Get("AggregationKindComposite", true), UmlAggregationKind.Composite));
        }

        internal static void InitializeTypes(ComboBox typeComboBox, Project project)
        {
            // The type list is copied once here, so types added to the project later do not show
            // up until the box is filled again.
            UmlType[] typesArray = project.TypeManager.GetAllTypes().ToArray();

            // Void goes first, at index 0, so the box always has at least one entry, even when the
            // project defines no types.
            typeComboBox.Items.Add(UmlType.Void);
            typeComboBox.Items.AddRange(typesArray);
        }

        internal static void InitializeDirections(ComboBox directionComboBox)
        {
            GarreTix.Localization.SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer("Global", "Uml");
            // NotSpecified is first, followed by the four explicit directions in the order In,
            // Out, InOut, Return.
            directionComboBox.Items.Add(new ObjectComboItem(localizer.Get("NotSpecifiedDirection", true), ParameterDirectionType.NotSpecified));
            directionComboBox.Items.Add(new ObjectComboItem(localizer.Get("In", true), ParameterDirectionType.In));
            directionComboBox.Items.Add(new ObjectComboItem(localizer.Get("Out", true), ParameterDirectionType.Out));
            directionComboBox.Items.Add(new ObjectComboItem(localizer.Get("InOut", true), ParameterDirectionType.InOut));
            directionComboBox.Items.Add(new ObjectComboItem(localizer.Get("Return", true), ParameterDirectionType.Return));
        }

    }
}
