/*
 * Fills a ribbon gallery with diagram templates from DiagramTemplateLibrary.Default. Templates
 * whose diagram type matches the current context diagram are placed first. The data version folds
 * in the context diagram's TypeName, so switching to a diagram of another type changes the
 * version, which triggers a rebuild and a re-sort. Between rebuilds, GetData returns the same
 * cached group list and disposes the old thumbnails only when it replaces them. The main form, the
 * context diagram and the template list are all read fresh through properties on each access.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DiagramTemplates;
using ElleRen.Diagraming;

namespace ElleRen.RibbonDefinition.DataProviders;

public class DiagramTemplatesGalleryProvider : IDynamicGalleryItemsProvider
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
                return (MainForm)group.RibbonBar!.ParentForm;
            }

            return null;
        }
    }

    private Diagram Diagram
    {
        get
        {
            // Returns null when there is no form or no application processor. Otherwise it gives
            // the processor's current context diagram.
            if (MainForm == null || MainForm!.ApplicationProcessor == null)
            {
                return null;
            }

            return MainForm!.ApplicationProcessor?.ContextDiagram;
        }
    }

    private DiagramTemplateLibraryMetadata LibraryMetadata => DiagramTemplateLibraryManager.Instance.LibraryMetadata;

    private IList<DiagramTemplateLink> DiagramTemplates
    {
        get
        {
            // Any exception while reading the library becomes an empty list, so the gallery shows
            // nothing instead of failing. This property is re-evaluated on every access.
            try
            {
                return DiagramTemplateLibrary.Default.Templates;
            }
            catch (Exception)
            {
                return new List<DiagramTemplateLink>();
            }
        }
    }

    public int CurrentDataVersion
    {
        get
        {
            if (DiagramTemplates == null)
            {
                return 0;
            }

            // Sums the template count, each template's hash and the hash of the context diagram's
            // TypeName, then takes the result modulo int.MaxValue. For example, 2 + 50 + 7 gives
            // 59, and a different diagram type alters the last term.
            return (int)((DiagramTemplates.Count + DiagramTemplates.Sum(x => (long)x.GetHashCode()) + (Diagram == null ? 0 : Diagram.TypeName.GetHashCode())) % int.MaxValue);
        }
    }

    public DiagramTemplatesGalleryProvider(RibbonGroup group)
    {
        this.group = group;
    }

    private Image GetDiagramImage(DiagramTemplateLink template, Size size)
    {
        return GarreTix.Common.Drawing.DrawingUtils.ResizeImage(template.Preview, size, true);
    }

    public List<RibbonGalleryGroup> GetData(ref int dataVersion, int dpi)
    {
        if (DiagramTemplates == null)
        {
            dataVersion = CurrentDataVersion;
            return new List<RibbonGalleryGroup>();
        }

        if (dataVersion != CurrentDataVersion)
        {
            // The old thumbnails are disposed before the cache is replaced.
            cache?.ForEach(delegate(RibbonGalleryGroup g)
            {
                g.Items.ForEach(delegate(IRibbonGalleryItem x)
                {
                    x.Image?.Dispose();
                });
            });
            cache = new List<RibbonGalleryGroup>();
            // Blank-named templates are skipped, and each item's Tag holds the template link.
            // OrderByDescending on the match flag moves matching templates first, while its stable
            // sort keeps library order within each part. With no context diagram, the type
            // compares against "".
            List<IRibbonGalleryItem> items = DiagramTemplates.Where((DiagramTemplateLink template) => !string.IsNullOrWhiteSpace(template.Name)).Select((DiagramTemplateLink template) => new RibbonGalleryItem(template.Name, GetDiagramImage(template, ApplicationRenderer.Scale(new Size(80, 40), group?.RibbonBar))) { Tag = template }).OrderByDescending((IRibbonGalleryItem x) => ((DiagramTemplateLink)x.Tag).DiagramType == (Diagram?.TypeName ?? "")).ToList();
            RibbonGalleryGroup item = new RibbonGalleryGroup();
            item.Items = items;
            cache.Add(item);
        }

        dataVersion = CurrentDataVersion;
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
