/*
 * Supplies the type menu for the context project, one item per type, showing its full name and
 * carrying a TypeReference as data. In field mode with a typed context field, the list is narrowed
 * to one type set: the set that owns the field's current type, or else the repository's default
 * type set. Check marks are recomputed on every call, while the list is rebuilt only when the
 * caller's version differs from CurrentDataVersion.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class TypesDataProvider : DynamicItemsProvider
    {
        private readonly bool forField;
        
        public override int CurrentDataVersion
        {
            get
            {
                if (Processor == null || Processor.ContextProject == null)
                {
                    return 0;
                }
                // Adds the type manager's hash code to the number of all types; 0 without a
                // processor or project.
                return Processor.ContextProject.TypeManager.GetHashCode() + Processor.ContextProject.TypeManager.GetAllTypes().Count;
            }
        }

        public TypesDataProvider(IApplicationCommandProcessorProvider processorProvider, bool forField)
            : base(processorProvider)
        {
            this.forField = forField;
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion)
        {
            if (Processor == null || Processor.ContextProject == null)
            {
                dataVersion = CurrentDataVersion;
                return new List<IDataItem>();
            }
            if (dataVersion != CurrentDataVersion)
            {
                ClearCache();

                cache = new List<IDataItem>();
                List<UmlType> types = null;   
                var typeSetName = GetDefaulTypeSetName();
                if (typeSetName != null)
                {
                    var typeSet = Processor.ContextProject.TypeManager.UsedTypeSets.FirstOrDefault(x => x.Name == typeSetName);
                    if (typeSet != null)
                    {
                        types = typeSet.Types.ToList();
                    }
                }
                // Falls back to all types when no type set name applies or no used type set has
                // that name.
                if (types == null)
                {
                    types = Processor.ContextProject.TypeManager.GetAllTypes();
                }
                foreach (var type in types)
                {
                    cache.Add(new DataItem(DataItemType.Normal, type.FullName, null, IsChecked(type), new TypeReference(type)));
                }
            }
            // Runs even when the cached list is reused, because the context field's type can
            // change without the type manager or type count changing.
            foreach (var item in cache)
            {
                if (item.Data is TypeReference)
                {
                    item.IsChecked = IsChecked(((TypeReference)item.Data).Type);
                }
            }
            dataVersion = CurrentDataVersion;
            return cache;
        }

        /// <summary>
        /// True only in field mode, when the context field is typed and its type is exactly this
        /// one.
        /// </summary>
        private bool IsChecked(UmlType type)
        {
            return forField
                && Processor.ContextField != null
                && Processor.ContextField.Field is ITypedField
                && ((ITypedField)Processor.ContextField.Field).Type == type;
        }

        /// <summary>
        /// For a field whose type belongs to a set named X, returns X. For an untyped field, or one
        /// whose type has no parent set, returns the default type set name of the owner element's
        /// repository. Returns null outside field mode.
        /// </summary>
        private string GetDefaulTypeSetName()
        {
            if (forField && Processor.ContextField != null
                && Processor.ContextField.Field is ITypedField)
            {
                var field = (ITypedField)Processor.ContextField.Field;

                if (field.Type != null && field.Type.ParentTypeSet != null)
                {
                    return field.Type.ParentTypeSet.Name;
                }
                else
                {
                    return Processor.ContextField.Owner.ModelElement.Repository.DefaultTypeSetName;
                }
            }
            return null;
        }
    }
}
