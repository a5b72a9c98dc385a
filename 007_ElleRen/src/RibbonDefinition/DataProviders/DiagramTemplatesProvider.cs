/*
 * Turns the library's diagram templates into data items of type Header, each holding the template
 * link as its data. The list is rebuilt only when the data version changes, with templates that
 * match the context diagram's type sorted first. Rebuilding frees the previous images through
 * ClearCache and refills the base class's shared cache. The context diagram is read through the
 * base class's Processor, which returns null when no processor is available.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DiagramTemplates;
using System.Collections.Generic;
using System.Linq;


namespace ElleRen.RibbonDefinition.DataProviders
{
    public class DiagramTemplatesProvider : DynamicItemsProvider
    {
        private Diagram Diagram
        {
            get
            {
                if (Processor == null)
                {
                    return null;
                }
                return Processor.ContextDiagram;
            }
        }

        private IList<DiagramTemplateLink> DiagramTemplates => DiagramTemplateLibrary.Default.Templates;

        public override int CurrentDataVersion
        {
            get
            {
                if (DiagramTemplates == null)
                {
                    return 0;
                }

                // The list hash, the count, each template's hash and the context diagram TypeName
                // hash are added as long values and reduced modulo int.MaxValue. Switching to a
                // diagram of a different type therefore changes the version.
                return (int)(((long)DiagramTemplates.GetHashCode() + (long)DiagramTemplates.Count + DiagramTemplates.Sum(x => (long)x.GetHashCode()) + (Diagram == null ? 0 : Diagram.TypeName.GetHashCode())) % int.MaxValue);
            }
        }

        public DiagramTemplatesProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
        {
            // A null template list yields an empty list without clearing the cache.
            if (DiagramTemplates == null)
            {
                dataVersion = CurrentDataVersion;
                return new List<IDataItem>();
            }

            if (dataVersion != CurrentDataVersion)
            {
                ClearCache();
                cache = new List<IDataItem>();
                // Every template is included, with no name filter. Because OrderByDescending sorts
                // on a bool, matching types come first and other templates keep their library
                // order. Each thumbnail is resized to 80x80.
                List<DataItem> items = DiagramTemplates.Select((DiagramTemplateLink template) => new DataItem(DataItemType.Header, template.Name, GetDiagramImage(template, new System.Drawing.Size(80, 80), dpi), null, false, template)).OrderByDescending(x => (x.Data as DiagramTemplateLink).DiagramType == (Diagram?.TypeName ?? "")).ToList();
                cache.AddRange(items);
            }

            dataVersion = CurrentDataVersion;
            return cache;
        }

        private System.Drawing.Image GetDiagramImage(DiagramTemplateLink template, System.Drawing.Size size, int dpi)
        {
            // Returns the template preview resized to the given size by DrawingUtils.ResizeImage.
            return GarreTix.Common.Drawing.DrawingUtils.ResizeImage(template.Preview, size, true);
        }
    }
}
