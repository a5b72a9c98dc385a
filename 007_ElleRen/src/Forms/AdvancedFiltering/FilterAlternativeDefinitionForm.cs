using System;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Filters;

namespace ElleRen.Forms.AdvancedFiltering;

/// <summary>
/// Edits one alternative of a filter: the conditions that must all hold (an AndFilter), one
/// ElementaryFilterControl row each.
/// </summary>
public class FilterAlternativeDefinitionForm : DialogForm
{
    private readonly ElementaryFilterList filterList = new ElementaryFilterList { Dock = DockStyle.Fill };

    public FilterAlternativeDefinitionForm(FilterAutoCompleteCache autoCompleteCache)
    {
        filterList.AutoCompleteCache = autoCompleteCache;
        Text = "Filter Alternative";
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;
        MaximizeBox = false;
        ClientSize = new System.Drawing.Size(460, 320);

        var addButton = new Button { Name = "addConditionButton", Text = "Add Condition", AutoSize = true };
        addButton.Click += (s, e) => filterList.AddNew();
        var okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK };
        var cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
        buttons.Controls.AddRange(new Control[] { cancelButton, okButton, addButton });
        AcceptButton = okButton;
        CancelButton = cancelButton;

        Controls.Add(filterList);
        Controls.Add(buttons);
    }

    /// <summary>
    /// The conditions as one AndFilter; a filter that is no AndFilter is shown as its only condition.
    /// </summary>
    public Filter Filter
    {
        get { return new AndFilter(filterList.Filters.ToArray()); }
        set { filterList.Filters = value is AndFilter andFilter ? andFilter.Filters.ToList() : new System.Collections.Generic.List<Filter> { value }; }
    }

    public override string LocalizedFormName => "FilterAlternativeDefinitionForm";
}
