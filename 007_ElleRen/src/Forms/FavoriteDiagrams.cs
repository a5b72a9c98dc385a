/*
 * Fills a list control with one entry per diagram kind. Each entry shows a localized name and
 * carries a fixed identifier string in its Value. All display names are looked up through a single
 * localizer scoped to the "Global" / "DiagramNames" section. The list is cleared first, so the
 * result is the same however many times it runs. Entries appear in call order: fifteen UML kinds,
 * then fifteen other notations.
 */
using GarreTix.Controls.StylishList;
using GarreTix.Localization;

namespace ElleRen.Forms
{
    public static class FavoriteDiagrams
    {
        /// <summary>
        /// Replaces the contents of the given list with all thirty entries. The first UML entry
        /// lands at index 0 and the last entry at index 29.
        /// </summary>
        public static void FillList(StylishList diagramsStylishList)
        {
            // The localizer is fetched once and reused for every item. Each Get call takes a key
            // in the "DiagramNames" section and returns that key's display text.
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer("Global", "DiagramNames");

            // Clearing first means a second call rebuilds the list rather than appending a
            // duplicate set of thirty items.
            diagramsStylishList.Items.Clear();

            // Value holds the identifier that selection code can read back, independent of the
            // language used for the visible text.
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlUseCaseDiagram")) { Value = "UmlUseCaseDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlClassDiagram")) { Value = "UmlClassDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlPackageDiagram")) { Value = "UmlPackageDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlObjectDiagram")) { Value = "UmlObjectDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlComponentDiagram")) { Value = "UmlComponentDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlCompositeStructureDiagram")) { Value = "UmlCompositeStructureDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlSequenceDiagram")) { Value = "UmlSequenceDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlCommunicationDiagram")) { Value = "UmlCommunicationDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlActivityDiagram")) { Value = "UmlActivityDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlStateMachineDiagram")) { Value = "UmlStateMachineDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlInteractionOverviewDiagram")) { Value = "UmlInteractionOverviewDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlDeploymentDiagram")) { Value = "UmlDeploymentDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlTimingDiagram")) { Value = "UmlTimingDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlProfileDiagram")) { Value = "UmlProfileDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlMixedDiagram")) { Value = "UmlMixedDiagram" });

            // The non-UML group starts here, at index 15, directly after the UML mixed-diagram
            // entry at index 14.
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("DataFlowDiagram")) { Value = "DataFlowDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("FlowchartDiagram")) { Value = "FlowchartDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("EntityRelationshipDiagram")) { Value = "EntityRelationshipDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UserInterfaceDiagram")) { Value = "UserInterfaceDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("CrcCardDiagram")) { Value = "CrcCardDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("BpmnCollaborationDiagram")) { Value = "BpmnCollaborationDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("BpmnConversationDiagram")) { Value = "BpmnConversationDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("BpmnChoreographyDiagram")) { Value = "BpmnChoreographyDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("HierarchicalTaskAnalysisDiagram")) { Value = "HierarchicalTaskAnalysisDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("EntityLifeHistoryDiagram")) { Value = "EntityLifeHistoryDiagram" });
            // From here to the requirements entry, the localization key and Value differ.
            // "EntityStructureDiagram" is shown while Value is "JsdEntityStructureDiagram", so
            // code matching the selection must compare against the Value strings.
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("EntityStructureDiagram")) { Value = "JsdEntityStructureDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("NetworkDiagram")) { Value = "JsdNetworkDiagram" });
            // The display key is "RequirementDiagram", but Value is "RequirementsDiagram", with an
            // extra "s".
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("RequirementDiagram")) { Value = "RequirementsDiagram" });
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("RobustnessDiagram")) { Value = "RobustnessDiagram" });
            // The last entry, at index 29.
            diagramsStylishList.Items.Add(new StylishItem(localizer.Get("ConcurrencyDiagram")) { Value = "ConcurrencyDiagram" });
        }
    }
}
