/*
 * Opens the filter dialog prefilled with the current diagram's filter and, on OK, applies the
 * edited filter back to the diagram. A CustomFilter is passed to the dialog as it is, after first
 * being converted to normal form when FilterUtil reports that this is needed. Any other filter is
 * wrapped in a new CustomFilter named "Filter" that holds its normal form. Nothing happens when
 * there is no current diagram.
 */
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Filters;
using ElleRen.Core.Generation;
using ElleRen.Core.Projecting;
using ElleRen.Forms.AdvancedFiltering;

namespace ElleRen.Actions.Filters
{
    public class EditCurrentFilterAction : ApplicationAction
    {
        public EditCurrentFilterAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Diagram diagram = this.Context.Diagram;
            if (diagram != null)
            {
                using (FilterDefinitionForm form = new FilterDefinitionForm(diagram.Project))
                {
                    form.Owner = this.Context.Processor.MainApplicationForm as Form;
                    CustomFilter cf = diagram.Filter as CustomFilter;
                    if (cf != null)
                    {
                        if (FilterUtil.IsNormalizationNeeded(cf.Filter))
                        {
                            // Normalization replaces cf.Filter in place, so the diagram's own
                            // filter object already holds the normal form before the dialog opens,
                            // even if the user later cancels.
                            cf.Filter = FilterUtil.GetNormalForm(cf.Filter);
                            form.Filter = cf;
                        }
                        else
                        {
                            form.Filter = cf;
                        }
                    }
                    else
                    {
                        // A filter that isn't a CustomFilter reaches the dialog only through this
                        // wrapper; the diagram keeps its own filter until OK applies the new one.
                        form.Filter = new CustomFilter("Filter") { Filter = FilterUtil.GetNormalForm(diagram.Filter) };
                    }
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        diagram.ApplyFilter(form.Filter);
                    }
                }
            }
        }
    }
}
