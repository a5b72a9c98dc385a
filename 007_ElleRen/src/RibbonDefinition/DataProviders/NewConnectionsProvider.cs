/*
 * Builds the list of connections that can be created after an element is dragged onto a point in a
 * diagram. From the processor it reads the context point, the first dragged element, the element
 * being dropped on and the context diagram. It asks AllowedTransitions for the permitted
 * transitions and turns each one into a command item labelled with the localized add-transition
 * text plus the transition's name. Whenever a context point exists, GetData rebuilds the cache on
 * every call, whatever version the caller passes. The version itself comes from the current time.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.DynamicItems;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Icons;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class NewConnectionsProvider : DynamicItemsProvider
    {
        /// <summary>
        /// Read once in the constructor from the DiagramControl menu resources and put in front of
        /// every item text.
        /// </summary>
        private string addTransitionText;

        private System.Drawing.Point? ContextPoint
        {
            get
            {
                return Processor != null ? Processor.ContextPoint : (System.Drawing.Point?)null;
            }
        }

        private IList<IConcreteDiagramElement> Elements
        {
            get
            {
                // Looks up selectable elements intersecting square bounds of size 20 built around
                // the context point, or returns null when there is no point.
                if (!ContextPoint.HasValue) return null; else  return Processor.ContextDiagram.GetAllIntersectingSelectableElements(DrawingUtils.GetSquareBounds(ContextPoint.Value, 20), true);
            }
        }

        public override int CurrentDataVersion
        {
            get
            {
                // Derived from the current time, so consecutive reads almost always differ.
                return DateTime.Now.ToBinary().GetHashCode();
            }
        }

        public NewConnectionsProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer("DiagramControl", "Menu");
            addTransitionText = localizer.Get("AddTransition");
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
        {
            // Without a context point nothing is built; the cache keeps its previous contents
            // while an empty list is returned.
            if(!ContextPoint.HasValue)
            {
                dataVersion = CurrentDataVersion;
                return new List<IDataItem>();
            }

            ClearCache();
            cache = new List<IDataItem>();

            IConcreteDiagramElement draggedElement = Processor.DraggedElements.FirstOrDefault();
            IConcreteDiagramElement droppedOnElement = Processor.ContextDropOverElement;
            Diagram diagram = Processor.ContextDiagram;

            List<AllowedTransition> transitions = new List<AllowedTransition>();
            // When the dragged element belongs to another diagram, the cache stays empty.
            if(draggedElement.ParentDiagram == diagram) // diagram has to be the same
            {
                if (droppedOnElement != null) // show drag elements
                {
                    transitions.AddRange(AllowedTransitions.Instance.GetAllowedTransitions(diagram, draggedElement, droppedOnElement));
                    // For a container target, transitions to freely placed targets are added as
                    // well, leaving out targets whose type implements IBorderElement.
                    if(droppedOnElement.IsContainer) // show outside as well
                    {
                        transitions.AddRange(AllowedTransitions.Instance.GetAllowedTransitionsFor(diagram, draggedElement).Where(x => !typeof(IBorderElement).IsAssignableFrom(x.ToElement.Type)));
                    }
                }
                else
                {
                    // With no drop target, only targets whose type does not implement
                    // IBorderElement are offered.
                    transitions = AllowedTransitions.Instance.GetAllowedTransitionsFor(diagram, draggedElement).Where(x => !typeof(IBorderElement).IsAssignableFrom(x.ToElement.Type)).ToList();
                }

                if(transitions.Count > 0) // there are connections
                {
                    cache.AddRange(ConvertToDataItems(transitions));
                    // The separator follows the transitions only when there is at least one.
                    cache.Add(new DataItemSeparator());
                }
            }
            dataVersion = CurrentDataVersion;
            return cache;
        }

        private List<DataItem> ConvertToDataItems(List<AllowedTransition> transitions)
        {
            List<DataItem> items = new List<DataItem>();
            // Number of distinct target elements among the transitions, used below to choose
            // between relationship and target icons.
            int count = transitions.Select(x => x.ToElement).Distinct().Count();
            foreach (AllowedTransition transition in transitions)
            {
                DataItem item = new DataItem(DataItemType.Command, addTransitionText + " " + transition.LocalizedName, null, null, false);
                item.Data = transition;
                
                if(transition.Icon == null)
                {
                    // The comparison uses integer division. For example, 6 transitions to 2
                    // targets gives 2 < 3, so the relationship icon tells the repeated targets
                    // apart. With 4 transitions to 3 targets, 3 < 2 is false, so the target icon
                    // is used.
                    if(count < transitions.Count / 2)
                            item.Image = ProjectTreeIcons.ImageList.GetOriginalImage(transition.Relationship.Type?.Name);
                    else
                        item.Image = ProjectTreeIcons.ImageList.GetOriginalImage(transition.ToElement.Type?.Name);
                }
                else
                {
                    // A transition's own icon takes precedence over either lookup.
                    item.Image = transition.Icon;
                }

                items.Add(item);
            }
            return items;
        }
    }
}
