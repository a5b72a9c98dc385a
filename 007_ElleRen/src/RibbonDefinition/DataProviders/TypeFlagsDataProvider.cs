/*
 * Lists type parameters as checkable ribbon items for the typed field currently in context.
 * GetData rebuilds its cache only when CurrentDataVersion differs from the version the caller
 * passes; that version comes from the project's type manager and its type count. Check marks are
 * set during that rebuild through IsChecked, which can be true only when the provider was created
 * for fields. An empty list is returned while there is no processor or project.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class TypeFlagsDataProvider : DynamicItemsProvider
    {
        readonly bool forField;

        public override int CurrentDataVersion {
            get {
                if (Processor == null || Processor.ContextProject == null)
                    return 0;
                // Depends only on the type manager instance and the number of types. Selecting
                // another field without changing types leaves the version, and so the cached items
                // and their check marks, as they were.
                return (int)(((long)Processor.ContextProject.TypeManager.GetHashCode() + Processor.ContextProject.TypeManager.GetAllTypes(true).Count) % int.MaxValue);
            }
        }

        public TypeFlagsDataProvider(IApplicationCommandProcessorProvider processorProvider,  bool forField )
            : base(processorProvider)
        {
            this.forField = forField;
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

                List<TypeParameter> parameters = null;
                ITypedField uf = Processor.ContextField as ITypedField;
                // When the field's type has a base type, the parameters come from the base type;
                // otherwise they come from the field's own type.
                if (uf != null) {
                    if (uf.Type.BaseType != null) {
                        parameters = uf.Type.BaseType.Parameters.Select(x => x.Parameter).ToList();
                    }
                    else {
                        parameters = uf.Type.Parameters.Select(x => x.Parameter).ToList();
                    }
                } else {
                    string typeSetName = GetDefaulTypeSetName();
                    if (typeSetName != null) {
                        var set = Processor.ContextProject.TypeManager.UsedTypeSets.FirstOrDefault(x => x.Name == typeSetName);
                        if (set != null) {
                            parameters = set.TypeParameters.ToList();
                        }
                    }
                }

                if (parameters != null) {
                    foreach (TypeParameter parameter in parameters) {
                        cache.Add(new DataItem(DataItemType.Common, parameter.Name, null, null, IsChecked(parameter), parameter));
                    }
                }

            }

            dataVersion = CurrentDataVersion;
            return cache;
        }

        /// <summary>
        /// True only when built for fields, the context field is typed, and its type has this
        /// parameter enabled.
        /// </summary>
        bool IsChecked(TypeParameter parameter)
        {
            if (forField && Processor.ContextField != null && Processor.ContextField is ITypedField uf)
                return uf.Type.HasEnabledParameter(parameter);
            return false;
        }

        /// <summary>
        /// Prefers the set that owns the field's type, then the repository default of the element
        /// owning the field. Returns null when not built for fields or when the field is untyped.
        /// </summary>
        string GetDefaulTypeSetName()
        {
            if (forField && Processor.ContextField != null && Processor.ContextField is ITypedField uf) {
                if (uf.Type != null && uf.Type.ParentTypeSet != null)
                    return uf.Type.ParentTypeSet.Name;
                return Processor.ContextField.OwnerElement.Repository.DefaultTypeSetName;
            }
            return null;
        }
    }
}
