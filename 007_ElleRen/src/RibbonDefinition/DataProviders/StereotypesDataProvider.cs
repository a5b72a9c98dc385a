/*
 * Builds the stereotype menu for the selected diagram element or, when constructed for fields, for
 * its current field. The first entry opens the matching custom-stereotype dialog. A separator
 * follows, then every applicable or already attached stereotype, sorted by name and checked when
 * already applied. The cache is rebuilt when the version derived from the available stereotypes
 * changes.
 */
using System;
using GarreTix.Common.Gui.DynamicItems;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Fields;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class StereotypesDataProvider : DynamicItemsProvider
    {
        private bool forFields;

        public override int CurrentDataVersion
        {
            get
            {
                var data = GetAvailableStereotypes();
                if (data == null)
                    return 0;

                return (int)(((long)data.Count + (long)data.GetHashCode()) % Int32.MaxValue);
            }
        }

        public StereotypesDataProvider(IApplicationCommandProcessorProvider processorProvider, bool forFields) : base(processorProvider)
        {
            this.forFields = forFields;
        }

        private IList<Stereotype> GetAvailableStereotypes()
        {
            if (SelectedElement == null)
                return null;

            // Adds stereotypes already attached to the element, so ones no longer offered by the
            // manager still appear and can be seen as checked.
            return StereotypeManager.Instance.GetStereotypesFor(SelectedElement).Union(SelectedElement.Stereotypes).Distinct().ToList();
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
        {
            // This return leaves dataVersion untouched, unlike the next branch.
            if (SelectedElement == null)
                return new List<IDataItem>();

            var available = GetAvailableStereotypes();
            if (available == null)
            {
                dataVersion = CurrentDataVersion;
                return new List<IDataItem>();
            }

            if (dataVersion != CurrentDataVersion)
            {
                ClearCache();
                cache = new List<IDataItem>();

                var locTxt = Localizer.Instance.GetLocalized("Ribbon", "Items", "CustomStereotype");
                // The data item is the dialog command, which differs between the field and element
                // variants.
                if (forFields)
                {
                    cache.Add(new DataItem(DataItemType.MenuItem, locTxt, null, null, false, DialogCommandCatalog.AddCustomStereotypeToField));
                }
                else
                {
                    cache.Add(new DataItem(DataItemType.MenuItem, locTxt, null, null, false, DialogCommandCatalog.AddCustomStereotype));
                }

                if (available.Count > 0)
                {
                    cache.Add(new DataItemSeparator());

                    // The checked flag comes from whether the element already has the stereotype;
                    // sorting is by displayed name.
                    var data = available.Select(x => new DataItem(DataItemType.MenuItem, x.Name, null, null, SelectedElement.ContainsStereotype(x), x)).OrderBy(x => x.Text).ToList();
                    cache.AddRange(data);
                }
            }

            dataVersion = CurrentDataVersion;
            return cache;
        }

        private IStereotypable SelectedElement
        {
            get
            {
                if (Processor.ContextSelection == null)
                    return null;

                if (forFields)
                {
                    // The field in context wins; otherwise the selection's first field is used,
                    // and a field that is not stereotypable gives null.
                    var @field = Processor.ContextField ?? Processor.ContextSelection.Fields.FirstOrDefault();
                    if (@field == null)
                        return null;

                    return @field as IStereotypable;
                }

                return Processor.ContextSelection.Element;
            }
        }
    }
}
