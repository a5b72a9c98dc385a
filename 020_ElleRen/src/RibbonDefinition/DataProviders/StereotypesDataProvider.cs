/*
 * Supplies the stereotype menu for the selected element or, when created for fields, for the
 * context field or else the selection's first field. The first item carries the dialog command for
 * adding a custom stereotype. After a separator come the stereotypes the manager offers for the
 * element, merged with those it already has, each checked when the element contains it. The cached
 * list is rebuilt when the caller's version differs from CurrentDataVersion.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Actions;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Stereotypes;
using GarreTix.Localization;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class StereotypesDataProvider : DynamicItemsProvider
    {
        private readonly bool forFields;
        
        public override int CurrentDataVersion
        {
            get
            {
                var stereotypes = GetAvailableStereotypes();
                if (stereotypes == null)
                {
                    return 0;
                }
                // GetAvailableStereotypes builds a new list on each call, so the reference-based
                // hash code added here generally changes from read to read.
                return stereotypes.Count + stereotypes.GetHashCode();
            }
        }

        /// <summary>
        /// In field mode the context field is preferred over the selection's first field; null when
        /// nothing is selected, there is no field, or the field is not stereotypable.
        /// </summary>
        private IStereotypable SelectedElement
        {
            get
            {
                if (Processor.ContextSelection == null)
                {
                    return null;
                }
                if (forFields)
                {
                    var field = Processor.ContextField ?? Processor.ContextSelection.Fields.FirstOrDefault();
                    if (field == null)
                    {
                        return null;
                    }
                    return field.Field as IStereotypable;
                }
                else
                {
                    return Processor.ContextSelection.Element;
                } 
            }
        }

        public StereotypesDataProvider(IApplicationCommandProcessorProvider processorProvider, bool forFields)
            : base(processorProvider)
        {
            this.forFields = forFields;
        }

        private IList<Stereotype> GetAvailableStereotypes()
        {
            if (SelectedElement == null)
            {
                return null;
            }
            // Union drops duplicates between the offered stereotypes and the element's own. A
            // stereotype the element already has therefore appears once, even when the manager
            // does not offer it.
            return StereotypeManager.Instance.GetStereotypesFor(SelectedElement).Union(SelectedElement.Stereotypes).Distinct().ToList();
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion)
        {
            // Returns an empty list without touching the ref version when nothing is selected.
            if (SelectedElement == null)
            {
                return new List<IDataItem>();
            }
            var stereotypes = GetAvailableStereotypes();
            if (stereotypes == null)
            {
                dataVersion = CurrentDataVersion;
                return new List<IDataItem>();
            }
            if (dataVersion != CurrentDataVersion)
            {
                ClearCache();

                cache = new List<IDataItem>();
                var customStereotypeText = Localizer.Instance.GetLocalized("Ribbon", "Items", "CustomStereotype");
                // The custom entry's data is the field command or the element command, following
                // the mode chosen at construction.
                if (forFields)
                {
                    cache.Add(new DataItem(DataItemType.Normal, customStereotypeText, null, false, DialogCommandCatalog.AddCustomStereotypeToField));
                }
                else
                {
                    cache.Add(new DataItem(DataItemType.Normal, customStereotypeText, null, false, DialogCommandCatalog.AddCustomStereotype));
                }
                if (stereotypes.Count > 0)
                {
                    // The separator appears only when at least one stereotype follows the custom
                    // entry.
                    cache.Add(new DataItemSeparator());

                    var items = stereotypes.Select(x => new DataItem(DataItemType.Normal, x.Name, null, SelectedElement.ContainsStereotype(x), x)).ToList();

                    cache.AddRange(items);
                }
            }
            dataVersion = CurrentDataVersion;
            return cache;
        }
    }
}
