/*
 * Feeds a ribbon gallery with transition effects from the default TransitionEffectSet. Each named
 * definition becomes a gallery item with a localized caption, a resized preview image and its
 * effect type as tag. GetData compares the caller's version with CurrentDataVersion, a checksum
 * over the set and its definitions. It rebuilds the single cached gallery group only when the two
 * differ, and the caller must pass back the version written into dataVersion to avoid rebuilds.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Forms;
using ElleRen.Forms.Presentation;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.Projecting.Types;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui;
using GarreTix.Common.Gui.DynamicItems;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Localization;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class TransitionEffectDataProvider : IDynamicGalleryItemsProvider
    {
        readonly RibbonGroup group;

        List<RibbonGalleryGroup> cache;

        public MainForm MainForm
        {
            get
            {
                if (group != null && group.RibbonBar != null)
                    return (MainForm)group.RibbonBar.ParentForm;
                return null;
            }
        }


        TransitionEffectSet TransitionEffectSet
        {
            get
            {
                return TransitionEffectSet.Default;
            }
        }

        public int CurrentDataVersion
        {
            get
            {
                if (TransitionEffectSet == null)
                    return 0;
                // Adds the set's hash, the definition count and the sum of definition hashes,
                // summed as long. C# remainder keeps the sign, so the result may be negative but
                // always fits in int.
                return (int)((TransitionEffectSet.GetHashCode() + TransitionEffectSet.Definitions.Count + TransitionEffectSet.Definitions.Sum(x => (long)x.GetHashCode())) % int.MaxValue);
            }
        }

        public TransitionEffectDataProvider(RibbonGroup group)
        {
            this.group = group;
        }

        public List<RibbonGalleryGroup> GetData(ref int dataVersion, int dpi)
        {
            if (TransitionEffectSet == null)
            {
                dataVersion = CurrentDataVersion; //Even if nothing is returned, we must update version before exiting
                return new List<RibbonGalleryGroup>();
            }

            if (dataVersion != CurrentDataVersion)
            {
                // Old preview bitmaps are disposed before the cache is replaced, because each
                // rebuild creates new resized images.
                cache?.ForEach(g => g.Items.ForEach(x => { x.Image?.Dispose(); }));
                cache = new List<RibbonGalleryGroup>();
                var localizer = Localizer.Instance.GetSpecializedLocalizer("Presentation", "TransitionEffects");
                // Definitions with a blank name are skipped. Each preview is resized to 80x40,
                // scaled by ApplicationRenderer for the group's ribbon bar.
                List<IRibbonGalleryItem> items = TransitionEffectSet.Definitions.Where(effect => !string.IsNullOrWhiteSpace(effect.Name)).Select(effect => new RibbonGalleryItem(localizer.Get(effect.Name, true), GetEffectImage(effect, ApplicationRenderer.Scale(new Size(80, 40), group?.RibbonBar))) { Tag = effect.EffectType }).ToList<IRibbonGalleryItem>();
                var groupItem = new RibbonGalleryGroup();
                groupItem.Items = items;
                cache.Add(groupItem);
            }

            dataVersion = CurrentDataVersion; //Even if nothing is returned, we must update version before exiting
            return cache;
        }

        Image GetEffectImage(TransitionEffectDefinition effect, Size size)
        {
            // Any failure while resizing yields null, so that item has no image and the rest of
            // the list is still built.
            try
            {
                return DrawingUtils.ResizeImage(effect.Preview, size, true);
            }
            catch 
            {
                return null;
            }
            
        }

        /// <summary>
        /// Always null, so no gallery item is shown as active.
        /// </summary>
        public IRibbonGalleryItem GetActiveItem()
        {
            return null;
        }
    }
}
