/*
 * Fills a StylishList with a fixed catalogue of diagram types, one item per type, shown in the
 * order the Add calls appear. Each item's visible text is looked up in the "DiagramNames" group of
 * the global strings, while its Value holds a fixed identifier that stays the same in every
 * language. FillList clears the list first, so calling it again replaces the entries instead of
 * appending a second copy.
 */
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.SectionBar;
using GarreTix.Controls.StylishList;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using GarreTix.Controls.Ribbon;
using GarreTix.Localization;
using ElleRen.Resources;
using ElleRen.Controls.ApplicationMenu;

namespace ElleRen.Forms {
	public static class FavoriteDiagrams {
		public static void FillList(StylishList diagramsStylishList) {
			// A single localizer scoped to the "DiagramNames" group serves every lookup below, so
			// each key passed to Get names an entry in that group.
			var localizer = Localizer.Instance.GetSpecializedLocalizer(nameof(Strings.Global), "DiagramNames");

			// Without this Clear, a second call would leave two copies of every diagram type in
			// the list.
			diagramsStylishList.Items.Clear();
			// The text the user sees comes from the localizer, but code reading the selection
			// should use Value, since only Value stays the same whatever language is active.
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlUseCaseDiagram", true)) { Value = "UmlUseCaseDiagram" } );
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlClassDiagram", true)) { Value = "UmlClassDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlPackageDiagram", true)) { Value = "UmlPackageDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlObjectDiagram", true)) { Value = "UmlObjectDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlComponentDiagram", true)) { Value = "UmlComponentDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlCompositeStructureDiagram", true)) { Value = "UmlCompositeStructureDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlSequenceDiagram", true)) { Value = "UmlSequenceDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlCommunicationDiagram", true)) { Value = "UmlCommunicationDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlActivityDiagram", true)) { Value = "UmlActivityDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlStateMachineDiagram", true)) { Value = "UmlStateMachineDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlInteractionOverviewDiagram", true)) { Value = "UmlInteractionOverviewDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlDeploymentDiagram", true)) { Value = "UmlDeploymentDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlTimingDiagram", true)) { Value = "UmlTimingDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlProfileDiagram", true)) { Value = "UmlProfileDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UmlMixedDiagram", true)) { Value = "UmlMixedDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("DataFlowDiagram", true)) { Value = "DataFlowDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("FlowchartDiagram", true)) { Value = "FlowchartDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("EntityRelationshipDiagram", true)) { Value = "EntityRelationshipDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("UserInterfaceDiagram", true)) { Value = "UserInterfaceDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("CrcCardDiagram", true)) { Value = "CrcCardDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("BpmnCollaborationDiagram", true)) { Value = "BpmnCollaborationDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("BpmnConversationDiagram", true)) { Value = "BpmnConversationDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("BpmnChoreographyDiagram", true)) { Value = "BpmnChoreographyDiagram" });

			// From here on the lookup key and the stored Value do not always match, so a selection
			// must be matched on Value rather than on the localization key.
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("HierarchicalTaskAnalysisDiagram", true)) { Value = "HierarchicalTaskAnalysisDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("EntityLifeHistoryDiagram", true)) { Value = "EntityLifeHistoryDiagram" });
			// For example, this item's name is looked up under "EntityStructureDiagram", but its
			// Value is "JsdEntityStructureDiagram".
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("EntityStructureDiagram", true)) { Value = "JsdEntityStructureDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("NetworkDiagram", true)) { Value = "JsdNetworkDiagram" });
			// Here the key is singular, "RequirementDiagram", while the Value is plural,
			// "RequirementsDiagram".
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("RequirementDiagram", true)) { Value = "RequirementsDiagram" });
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("RobustnessDiagram", true)) { Value = "RobustnessDiagram" });
			// This is the last of the 30 entries; an item added after it appears at the bottom of
			// the list.
			diagramsStylishList.Items.Add(new StylishItem(localizer.Get("ConcurrencyDiagram", true)) { Value = "ConcurrencyDiagram" });
		}
	}
}
