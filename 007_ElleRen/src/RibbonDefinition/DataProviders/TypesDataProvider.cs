/*
 * Produces the checkable list of types a typed field can be set to. Each item is labeled with the
 * full type name, tagged with a TypeReference and shown with a plain or derived-type icon loaded
 * once in the constructor. The cached list is rebuilt only when CurrentDataVersion changes; that
 * version is based on the type manager and its type count. Check marks are refreshed on every
 * call, because the selected field can change without changing that version.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class TypesDataProvider : DynamicItemsProvider
    {
        readonly bool forField;
        AnyImage derivedTypeIcon;
        AnyImage typeIcon;

        public override int CurrentDataVersion {
            get {
                if (Processor == null || Processor.ContextProject == null)
                    return 0;
                return (int)(((long)Processor.ContextProject.TypeManager.GetHashCode() + Processor.ContextProject.TypeManager.GetAllTypes(true).Count) % int.MaxValue);
            }
        }

        public TypesDataProvider(IApplicationCommandProcessorProvider processorProvider, bool forField)
            : base(processorProvider)
        {
            this.forField = forField;
            typeIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Type);
            derivedTypeIcon = SvgIcon.FromBytes(Resources.Properties.Resources.DerivedType);
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
        {
            if (Processor == null || Processor.ContextProject == null)
            {
                dataVersion = CurrentDataVersion; //Even if nothing is returned, we must update version before exiting
                return new List<IDataItem>();
            }

            if (dataVersion != CurrentDataVersion)
            {
                ClearCache();
                cache = new List<IDataItem>();

                // Uses the named set plus the project's custom types. If no name is given or no
                // set matches, all types from the type manager are used instead.
                List<UmlType> types = null;
                string typeSetName =  GetDefaulTypeSetName();
                if (typeSetName != null) {
                    var set = Processor.ContextProject.TypeManager.UsedTypeSets.FirstOrDefault(x => x.Name == typeSetName);
                    if (set != null) {
                        types = set.Types.ToList();
                        types.AddRange(Processor.ContextProject.TypeManager.CustomTypes.Types);
                    }
                } 
                
                if (types == null)
                    types = Processor.ContextProject.TypeManager.GetAllTypes(true);

                // Distinct drops types found both in the set and among the custom types. Sorting
                // is by short Name, although the items display FullName.
                types = types.Distinct().ToList();
                foreach (UmlType type in types.OrderBy(x => x.Name)) {
                    // A derived type is listed only when it is the field's current type or that
                    // type's base type; types without a base type are always listed.
                    if ((type.HasBaseType && IsChecked(type)) || (!type.HasBaseType))
                        cache.Add(new DataItem(DataItemType.Common, type.FullName, (type.HasBaseType) ? derivedTypeIcon : typeIcon, null, IsChecked(type), new TypeReference(type)));
                }      
            }

            //Update checked status
            foreach (var item in cache) {
                TypeReference tr = item.Data as TypeReference;
                if (tr != null) {
                    item.IsChecked = IsChecked(tr.Type);
                }
            }
            dataVersion = CurrentDataVersion;
            return cache;
        }

        bool IsChecked(UmlType type)
        {
            if (forField && Processor.ContextField != null && Processor.ContextField is ITypedField uf) {
                // Matches either the field's exact type or its base type, so both the derived
                // entry and its base entry show as checked.
                return uf.Type == type || uf.Type?.BaseType == type;
            }

            return false;
        }

        string GetDefaulTypeSetName()
        {
            if (forField && Processor.ContextField != null && Processor.ContextField is ITypedField uf) {
                // Here the repository default set wins, and the set owning the field's type is
                // only the fallback.
                return Processor?.ContextField?.OwnerElement?.Repository?.DefaultTypeSetName ?? uf.Type?.ParentTypeSet?.Name;
            }
            return null;
        }
    }
}
