/*
 * Builds the ribbon gallery of diagram types for the current project. A DiagramListBuilder groups
 * the types, and each menu group becomes a gallery group. The cache is built only once, on the
 * first call that finds a project, and is returned unchanged after that. The dataVersion argument
 * is neither read nor written. The version the provider reports only tells whether that build has
 * happened.
 */
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Controls.NewDiagramMenu;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Diagraming;
using ElleRen.RibbonDefinition;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class DiagramTypeDataProvider : IDynamicGalleryItemsProvider
    {
        private readonly RibbonGroup group;

        private List<RibbonGalleryGroup> cache = null;

        public MainForm MainForm
        {
            get
            {
                if (group != null && group.RibbonBar != null)
                {
                    // Casts the ribbon bar's parent form to MainForm. The result is null while the
                    // group or its ribbon bar is not set.
                    return (MainForm)group.RibbonBar.ParentForm;
                }

                return null;
            }
        }

        private Project Project
        {
            get
            {
                if (MainForm == null)
                {
                    return null;
                }

                return MainForm.Project;
            }
        }

        public int CurrentDataVersion
        {
            get
            {
                // Reports -1 until the cache exists and 0 afterwards, so the version changes only
                // once.
                if (cache == null)
                {
                    return -1;
                }

                return 0;
            }
        }

        public DiagramTypeDataProvider(RibbonGroup group)
        {
            this.group = group;
        }

        public List<RibbonGalleryGroup> GetData(ref int dataVersion, int dpi)
        {
            if (Project == null)
            {
                // With no project open, the method returns null rather than an empty list, and it
                // builds nothing.
                return null;
            }

            if (cache == null)
            {
                cache = new List<RibbonGalleryGroup>();
                DiagramListBuilder builder = new DiagramListBuilder(Project);
                List<DiagramMenuGroup> groups = builder.Build();
                // The loop variable shadows the field named group. The MainForm property used for
                // icons below still reads the field.
                foreach (DiagramMenuGroup group in groups)
                {
                    // The menu group's caption is passed as both arguments of the gallery group.
                    RibbonGalleryGroup galleryGroup = new RibbonGalleryGroup(group.Caption, group.Caption);
                    cache.Add(galleryGroup);
                    foreach (DiagramMenuItem item in group.Items)
                    {
                        RibbonGalleryItem galleryItem = new RibbonGalleryItem();
                        galleryItem.Text = item.Name;
                        // Each item gets the large icon for MainForm and keeps its diagram type in
                        // Tag.
                        galleryItem.Image = item.Icon.GetLargeIcon(MainForm);
                        galleryItem.Tag = item.DiagramType;
                        galleryGroup.Items.Add(galleryItem);
                    }
                }
            }

            return cache;
        }

        /// <summary>
        /// No gallery item is reported as active.
        /// </summary>
        public IRibbonGalleryItem GetActiveItem()
        {
            return null;
        }
    }
}
