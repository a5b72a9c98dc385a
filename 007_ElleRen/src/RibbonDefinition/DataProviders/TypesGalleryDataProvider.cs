/*
 * Fills a ribbon gallery with the available types, one gallery group per owning type set. Each
 * item is captioned with the short type name, tagged with a TypeReference and shares one large
 * type icon rendered in the constructor. The command processor is reached through the main form
 * hosting the ribbon group, so GetData returns an empty list until there is a form, processor and
 * project. Rebuilds happen only when CurrentDataVersion, derived from the type manager and its
 * type count, differs from the caller's version.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class TypesGalleryDataProvider : IDynamicGalleryItemsProvider
    {
        bool forField;
        readonly RibbonGroup group;
        List<RibbonGalleryGroup> cache;
        Image typeIcon;

        /// <summary>
        /// Casts the ribbon bar's parent form, so the group must sit on a MainForm. Returns null
        /// until the group is placed on a ribbon bar.
        /// </summary>
        public MainForm MainForm {
            get {
                if (group != null && group.RibbonBar != null)
                    return (MainForm)group.RibbonBar.ParentForm;
                return null;
            }
        }

        public ApplicationCommandProcessor Processor {
            get {
                return MainForm?.ApplicationProcessor;
            }
        }

        public int CurrentDataVersion {
            get {
                if (Processor == null || Processor.ContextProject == null)
                    return 0;
                return (int)(((long)Processor.ContextProject.TypeManager.GetHashCode() + Processor.ContextProject.TypeManager.GetAllTypes(true).Count) % int.MaxValue);
            }
        }

        Font iconFont = new Font("Arial", 32f, FontStyle.Bold);

        public TypesGalleryDataProvider(RibbonGroup group, bool forField)
        {
            this.forField = forField;
            this.group = group;
            // Dereferences group.RibbonBar, so the group must already be placed on a ribbon bar.
            typeIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Type).GetLargeIcon(group.RibbonBar);
        }

        public List<RibbonGalleryGroup> GetData(ref int dataVersion, int dpi)
        {
            if (Processor == null || Processor.ContextProject == null)
            {
                dataVersion = CurrentDataVersion; //Even if nothing is returned, we must update version before exiting
                return new List<RibbonGalleryGroup>();
            }

            if (dataVersion != CurrentDataVersion)
            {
                cache = new List<RibbonGalleryGroup>();
                List<UmlType> types = null;
                string typeSetName =  GetDefaulTypeSetName();
                if (typeSetName != null) {
                    var set = Processor.ContextProject.TypeManager.UsedTypeSets.FirstOrDefault(x => x.Name == typeSetName);
                    // Only the set's own types are used, with no custom types added. With no
                    // matching set, every type is listed.
                    if (set != null)
                        types = set.Types.ToList(); 
                } 
                if (types == null)
                    types = Processor.ContextProject.TypeManager.GetAllTypes(true);

                // GroupBy keeps the order in which each set first appears, and the order of the
                // types inside each group.
                foreach (System.Linq.IGrouping<TypeSet, UmlType> typeSetTypes in types.GroupBy(x => x.ParentTypeSet)) {
                    var galleryGroup = new RibbonGalleryGroup();
                    galleryGroup.Caption = typeSetTypes.Key.Name;
                    foreach (UmlType type in typeSetTypes.ToList()) {
                        RibbonGalleryItem item = new RibbonGalleryItem(type.Name) { Tag = new TypeReference(type), Image = typeIcon  };
                        galleryGroup.Items.Add(item);
                    }
                    cache.Add(galleryGroup);
                }      
            }

            dataVersion = CurrentDataVersion;
            return cache;
        }

        /// <summary>
        /// Counts only an exact match with the field's type, not its base type.
        /// </summary>
        bool IsChecked(UmlType type)
        {
            if (forField && Processor.ContextField != null && Processor.ContextField is ITypedField uf) {
                return uf.Type == type;
            }

            return false;
        }

        /// <summary>
        /// Looks first at the set owning the field's type, then the repository default of the
        /// owning element, then the project default.
        /// </summary>
        string GetDefaulTypeSetName()
        {
            if (forField && Processor.ContextField != null && Processor.ContextField is ITypedField uf) {
                if (uf.Type != null && uf.Type.ParentTypeSet != null)
                    return uf.Type.ParentTypeSet.Name;
                return Processor.ContextField?.OwnerElement?.Repository?.DefaultTypeSetName ?? Processor.ContextProject?.DefaultTypeSetName;
            }
            return null;
        }

        /// <summary>
        /// Returns null, so no gallery item is marked active.
        /// </summary>
        public IRibbonGalleryItem GetActiveItem()
        {
            return null;
        }
    }
}
