/*
 * Builds the ribbon gallery of diagram types for the project of the form that hosts the given
 * ribbon group, grouping items the way DiagramListBuilder groups them. The gallery is built once,
 * on the first GetData call that finds a project, and reused afterward. CurrentDataVersion only
 * tells whether that build has happened yet.
 */
using System.Collections.Generic;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Controls.NewDiagramMenu;
using ElleRen.Diagraming;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class DiagramTypeDataProvider : GarreTix.Ribbon.RibbonControl.IDynamicGalleryItemsProvider
    {
        readonly RibbonGroup group;
        private List<RibbonGalleryGroup> cache = null;

        /// <summary>
        /// Reaches the form through the ribbon group's bar, and the cast expects the hosting form
        /// to be a MainForm; null when the group or its bar is missing.
        /// </summary>
        public MainForm MainForm
        {
            get
            {
                if (group != null && group.RibbonBar != null)
                {
                    return (MainForm)group.RibbonBar.ParentForm;
                }
                return null;
            }
        }

        private Core.Projecting.Project Project
        {
            get
            {
                if (MainForm != null)
                {
                    return MainForm.Project;
                }
                return null;
            }
        }

        /// <summary>
        /// -1 until the gallery has been built, 0 afterward.
        /// </summary>
        public int CurrentDataVersion
        {
            get
            {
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

        /// <summary>
        /// Returns null while no project is reachable, so nothing is cached then and a later call
        /// that finds a project still builds the list; the ref version is neither read nor changed.
        /// </summary>
        public List<RibbonGalleryGroup> GetData(ref int dataVersion)
        {
            if (Project != null)
            {
                if (cache == null)
                {
                    cache = new List<RibbonGalleryGroup>();
                    var groups = (new DiagramListBuilder(Project)).Build();
                    // Inside this loop, group is each group from the builder, which hides the
                    // ribbon group field.
                    foreach (var group in groups)
                    {
                        var galleryGroup = new RibbonGalleryGroup(group.Name, group.Name);
                        cache.Add(galleryGroup);
                        foreach (var item in group.Items)
                        {
                            var galleryItem = new RibbonGalleryItem();
                            galleryItem.Text = item.Name;
                            galleryItem.Image = item.Icon;
                            // The Tag holds the item's diagram type, the only link from a gallery
                            // item back to what it stands for.
                            galleryItem.Tag = item.DiagramType;
                            galleryGroup.Items.Add(galleryItem);
                        }
                    }
                }
                return cache;
            }
            return null;
        }
    }
}
