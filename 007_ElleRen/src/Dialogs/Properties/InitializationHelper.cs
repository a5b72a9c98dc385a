/*
 * Fills dialog combo boxes with the choices for ordering, uniqueness, multiplicity, aggregation
 * kind, parameter direction and type. Most choices pair a localized label from the Global/Uml
 * localizer with the enum value it stands for, so the box shows text while the selected item
 * carries the value. Each ThemedComboBox overload clears the box before adding, so calling it
 * again rebuilds the list rather than extending it.
 */
using System.Windows.Forms;
using GarreTix.Controls.ThemedControls;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Dialogs.Properties
{
    public static class InitializationHelper
    {
	    internal static void InitializeOrdering(ThemedComboBox orderingComboBox)
	    {
		    var localizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Uml");
		    orderingComboBox.Clear();
		    // Default is added first here, as Default is for uniqueness and None is for
		    // aggregation kind, so the unset value heads each list.
		    orderingComboBox.AddItem(new ObjectComboItem(localizer.Get("DefaultOrdering"), Ordering.Default));
		    orderingComboBox.AddItem(new ObjectComboItem(localizer.Get("Unordered"), Ordering.Unordered));
		    orderingComboBox.AddItem(new ObjectComboItem(localizer.Get("Ordered"), Ordering.Ordered));
	    }

	    internal static void InitializeUniqueness(ThemedComboBox uniquenessComboBox)
	    {
		    var localizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Uml");
		    uniquenessComboBox.Clear();
		    uniquenessComboBox.AddItem(new ObjectComboItem(localizer.Get("DefaultUniqueness"), Uniqueness.Default));
		    uniquenessComboBox.AddItem(new ObjectComboItem(localizer.Get("Nonunique"), Uniqueness.Nonunique));
		    uniquenessComboBox.AddItem(new ObjectComboItem(localizer.Get("Unique"), Uniqueness.Unique));
	    }

        internal static void InitializeMultiplicity(ThemedComboBox multiplicityComboBox)
        {
            multiplicityComboBox.Clear();
            // Multiplicities are plain strings rather than ObjectComboItem pairs, so the selected
            // item is the text itself, and the empty first entry gives the box a blank choice.
            multiplicityComboBox.AddItem("");
            multiplicityComboBox.AddItem("0..1");
            multiplicityComboBox.AddItem("1");
            multiplicityComboBox.AddItem("1..*");
            multiplicityComboBox.AddItem("0..*");
            multiplicityComboBox.AddItem("*");
        }

        internal static void InitializeAggregationKind(ThemedComboBox comboBox)
        {
            var localizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Uml");
            comboBox.Clear();
            comboBox.AddItem(new ObjectComboItem(localizer.Get("AggregationKindNone"), UmlAggregationKind.None));
            comboBox.AddItem(new ObjectComboItem(localizer.Get("AggregationKindShared"), UmlAggregationKind.Shared));
            comboBox.AddItem(new ObjectComboItem(localizer.Get("AggregationKindComposite"), UmlAggregationKind.Composite));
        }

        /// <summary>
        /// Unlike the ThemedComboBox overload below, this one does not clear Items first, so
        /// calling it twice on the same box lists every type twice.
        /// </summary>
        internal static void InitializeTypes(ComboBox typeComboBox, Project project)
        {
            // Both overloads ask the type manager for all types with the same argument, so the
            // WinForms and themed boxes offer the same list after Void.
            var types = project.TypeManager.GetAllTypes(true).ToArray();

            // Void is added ahead of the project's types, so it is always the first entry.
            typeComboBox.Items.Add(UmlType.Void);
            typeComboBox.Items.AddRange(types);
        }

        internal static void InitializeTypes(ThemedComboBox typeComboBox, Project project)
        {
            var types = project.TypeManager.GetAllTypes(true).ToArray();

            typeComboBox.Clear();
            typeComboBox.AddItem(UmlType.Void);
            typeComboBox.AddItems(types);
        }

        /// <summary>
        /// NotSpecified comes first, so a parameter with no direction set matches the first entry.
        /// </summary>
        internal static void InitializeDirections(ThemedComboBox directionComboBox)
        {
            var localizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Uml");
            directionComboBox.Clear();
            directionComboBox.AddItem(new ObjectComboItem(localizer.Get("NotSpecifiedDirection"), ParameterDirectionType.NotSpecified));
            directionComboBox.AddItem(new ObjectComboItem(localizer.Get("In"), ParameterDirectionType.In));
            directionComboBox.AddItem(new ObjectComboItem(localizer.Get("Out"), ParameterDirectionType.Out));
            directionComboBox.AddItem(new ObjectComboItem(localizer.Get("InOut"), ParameterDirectionType.InOut));
            directionComboBox.AddItem(new ObjectComboItem(localizer.Get("Return"), ParameterDirectionType.Return));
        }
    }
}
