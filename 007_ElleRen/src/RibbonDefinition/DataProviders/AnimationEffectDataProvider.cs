/*
 * Supplies the ribbon's animation-effect gallery as one gallery group, built from the effect
 * definitions in AnimationEffectSet.Default. The caller passes in the data version it last saw.
 * GetData compares it with CurrentDataVersion and rebuilds the cached group only when the two
 * differ, disposing the old thumbnails first. Every call writes the current version back to the
 * caller. The cache field is the only state kept between calls, and it is returned by reference
 * rather than copied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls;
using GarreTix.Localization;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Forms.Presentation;

namespace ElleRen.RibbonDefinition.DataProviders;

public class AnimationEffectDataProvider : IDynamicGalleryItemsProvider
{
    /// <summary>
    /// Ribbon group the gallery lives in. It gives access to the ribbon bar, used both to reach the
    /// parent form and to scale thumbnail sizes.
    /// </summary>
    private readonly RibbonGroup group;

    private List<RibbonGalleryGroup> cache = null;

    /// <summary>
    /// Casts the ribbon bar's parent form to MainForm. The result is null while the group or its
    /// ribbon bar is not set.
    /// </summary>
    public MainForm MainForm
    {
        get
        {
            if (group != null && group.RibbonBar != null)
            {
                return (MainForm)group.RibbonBar!.ParentForm;
            }

            return null;
        }
    }

    private AnimationEffectSet AnimationEffectSet => AnimationEffectSet.Default;

    public int CurrentDataVersion
    {
        get
        {
            if (AnimationEffectSet == null)
            {
                return 0;
            }

            // The set's hash, the definition count and the sum of each definition's hash, taken
            // modulo int.MaxValue. For example, 10 + 2 + 5 gives 17. The caller compares this
            // number with the version it last saw to decide whether to rebuild.
            return (int)((AnimationEffectSet.GetHashCode() + AnimationEffectSet.Definitions.Count + AnimationEffectSet.Definitions.Sum((AnimationEffectDefinition x) => (long)x.GetHashCode())) % int.MaxValue);
        }
    }

    public AnimationEffectDataProvider(RibbonGroup group)
    {
        this.group = group;
    }

    public List<RibbonGalleryGroup> GetData(ref int dataVersion, int dpi)
    {
        // With no effect set, an empty list is returned and the cache stays untouched.
        if (AnimationEffectSet == null)
        {
            dataVersion = CurrentDataVersion;
            return new List<RibbonGalleryGroup>();
        }

        if (dataVersion != CurrentDataVersion)
        {
            // The old thumbnails are disposed before the cache is replaced, releasing their image
            // resources.
            cache?.ForEach(delegate(RibbonGalleryGroup g)
            {
                g.Items.ForEach(delegate(IRibbonGalleryItem x)
                {
                    x.Image?.Dispose();
                });
            });
            cache = new List<RibbonGalleryGroup>();
            SpecializedLocalizer animationEffectLocalizer = Localizer.Instance.GetSpecializedLocalizer("Presentation", "AnimationEffects");
            // Only effects with a non-blank name appear. Each item carries its localized name, a
            // thumbnail at the 80x40 base size scaled for the ribbon bar, and its animation type
            // in Tag.
            List<IRibbonGalleryItem> items = AnimationEffectSet.Definitions.Where((AnimationEffectDefinition effect) => !string.IsNullOrWhiteSpace(effect.Name)).Select((AnimationEffectDefinition effect) => new RibbonGalleryItem(animationEffectLocalizer.Get(effect.Name, true), GetEffectImage(effect, ApplicationRenderer.Scale(new Size(80, 40), group?.RibbonBar))) { Tag = effect.AnimationType }).ToList<IRibbonGalleryItem>();
            RibbonGalleryGroup item = new RibbonGalleryGroup();
            item.Items = items;
            cache.Add(item);
        }

        dataVersion = CurrentDataVersion;
        return cache;
    }

    private Image GetEffectImage(AnimationEffectDefinition effect, Size size)
    {
        try
        {
            // Any resize failure yields null, so that item shows without an image instead of
            // breaking the whole gallery.
            return GarreTix.Common.Drawing.DrawingUtils.ResizeImage(effect.Preview, size, true);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// No gallery item is reported as active.
    /// </summary>
    public IRibbonGalleryItem GetActiveItem()
    {
        return null;
    }
}
