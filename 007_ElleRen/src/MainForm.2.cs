/*
 * Chooses which toolbox groups to show for the diagram in the editor and refreshes the "Favorite"
 * tool group without blocking the UI thread. SetToolbox builds a key from the diagram's type name
 * and custom subtype. If the key is unchanged it only refreshes favorites. Otherwise it hides
 * every group, shows the groups that match the diagram's class, removes custom-diagram groups for
 * other diagram types, starts the favorite refresh, adds "Drawing" and restores the group order.
 * The favorite refresh shares favoriteGroupUpdateLock and isFavoriteGroupUpdateRunning, so at most
 * one background computation runs at a time, and its result is applied on the UI thread through
 * Invoke.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Drawing.Printing;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Security.Principal;
using System.Runtime.CompilerServices;
using System.DirectoryServices.AccountManagement;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.AppTutorial;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Diagrams.Custom;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Projecting;
using ElleRen.Synchro;
using ElleRen.Synchro.Serialization;
using ThirdPartyRepositoryBrowser;
using Timer = System.Windows.Forms.Timer;
using WebRequest = System.Net.WebRequest;

namespace ElleRen
{
	public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider, ITutorialTargetContext
	{
		/// <summary>
		/// Sets the toolbox for the given diagram.
		/// </summary>
		/// <param name="diagram">The diagram.</param>
		public void SetToolbox(Diagram diagram)
		{
			// A null diagram leaves the toolbox exactly as it was, including its recorded type and
			// subtype.
			if (diagram == null)
				return;

			// With no diagram editor in context, both parts of the key are null. For example,
			// leaving a class diagram for a view with no editor gives a key of (null, null), which
			// differs from the stored key, so every group is hidden and the method returns at the
			// editor check.
			var diagramType = ApplicationProcessor.ContextDiagramEditor != null ? diagram.TypeName : null;
			// Only custom diagrams contribute a subtype, so two non-custom diagrams compare by
			// type name alone.
			var diagramSubType = ApplicationProcessor.ContextDiagramEditor != null && diagram is CustomDiagram
				? ((CustomDiagram)diagram).SubTypeID
				: null;

			// Toolbox content doesn't depend on diagram, just on its type and subtype.
			// Updates aren't required if diagram type and subtype don't change.
			if (mainToolbox.ContextDiagramType == diagramType && mainToolbox.ContextDiagramSubType == diagramSubType)
			{
				// The same type and subtype keep the current groups, but the favorite group is
				// still refreshed for the diagram passed in.
				UpdateFavoriteToolGroupInBackground(diagram);
				return;
			}

			// The new key is stored before the editor check. A later call with no editor then
			// matches (null, null) and takes the early return above instead of hiding groups
			// again.
			mainToolbox.HideAllGroups();
			mainToolbox.ContextDiagramType = diagramType;
			mainToolbox.ContextDiagramSubType = diagramSubType;

			// When no editor is in context, the toolbox ends up with all groups hidden.
			if (ApplicationProcessor.ContextDiagramEditor == null)
				return;
			//common
			if (diagram is Core.Diagrams.UmlDiagrams.UmlDiagram)
				mainToolbox.ShowGroup("UmlCommon");
			else
				mainToolbox.ShowGroup("Common");
			// The custom tools group is refreshed from the type name for every diagram that
			// reaches this point, before any type-specific group is shown.
			UpdateCustomToolsGroup(diagram?.TypeName);

			// Only the first matching `is` test runs. A diagram class that derives from a class
			// tested earlier gets the earlier branch's groups, so a new subtype must be tested
			// above its base. Some branches share a group: both data flow variants use
			// "DataFlowDiagram", and the SysML sequence, use case and state machine diagrams reuse
			// the UML groups.
			if (diagram is Core.Diagrams.UmlDiagrams.UmlClassDiagram)
				mainToolbox.ShowGroup("ClassDiagram");
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlUseCaseDiagram)
				mainToolbox.ShowGroup("UseCaseDiagram");
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlActivityDiagram)
				mainToolbox.ShowGroup("ActivityDiagram");
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlInteractionOverviewDiagram)
				mainToolbox.ShowGroup("InteractionOverviewDiagram");
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlSequenceDiagram)
				mainToolbox.ShowGroup("SequenceDiagram");
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlStateMachineDiagram)
				mainToolbox.ShowGroup("StateMachineDiagram");
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlDeploymentDiagram)
				mainToolbox.ShowGroup("DeploymentDiagram");
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlPackageDiagram)
				mainToolbox.ShowGroup("PackageDiagram");
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlObjectDiagram)
				mainToolbox.ShowGroup("ObjectDiagram");
			else if (diagram is Core.Diagrams.Other.UserInterfaceDiagram)
				mainToolbox.ShowGroup("UserInterfaceDiagram");
			else if (diagram is Core.Diagrams.Wireframing.WebPageDiagram)
				mainToolbox.ShowGroup("WebPageDiagram");
			else if (diagram is Core.Diagrams.Wireframing.MobileAppDiagram)
				mainToolbox.ShowGroup("MobileAppDiagram");
			else if (diagram is Core.Diagrams.Wireframing.ScreenFlowDiagram)
				mainToolbox.ShowGroup("ScreenFlowDiagram");
			else if (diagram is Core.Diagrams.Other.RequirementDiagram)
				mainToolbox.ShowGroup("RequirementDiagram");
			else if (diagram is Core.Diagrams.Other.DataVaultDiagram)
				mainToolbox.ShowGroup("DataVaultDiagram");
			else if (diagram is Core.Diagrams.Other.EntityRelationshipDiagram)
				mainToolbox.ShowGroup("EntityRelationshipDiagram");
			else if (diagram is Core.Diagrams.Other.ChenEntityRelationshipDiagram)
				mainToolbox.ShowGroup("ChenEntityRelationshipDiagram");
			else if (diagram is Core.Diagrams.Other.EntityRelationshipIDEF1XDiagram)
				mainToolbox.ShowGroup("IDEF1XDiagram");
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlProfileDiagram)
				mainToolbox.ShowGroup("ProfileDiagram");
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlCommunicationDiagram)
				mainToolbox.ShowGroup("CommunicationDiagram");
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlCompositeStructureDiagram)
				mainToolbox.ShowGroup("CompositeStructureDiagram");
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlComponentDiagram)
				mainToolbox.ShowGroup("ComponentDiagram");
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlTimingDiagram)
				mainToolbox.ShowGroup("TimingDiagram");
			else if (diagram is Core.Diagrams.Other.CrcCardDiagram)
				mainToolbox.ShowGroup("CrcCardDiagram");
			else if (diagram is Core.Diagrams.Other.DataFlowDiagram)
				mainToolbox.ShowGroup("DataFlowDiagram");
			else if (diagram is Core.Diagrams.Other.GaneSarsonDataFlowDiagram)
				mainToolbox.ShowGroup("DataFlowDiagram");
			else if (diagram is Core.Diagrams.Other.FlowchartDiagram)
				mainToolbox.ShowGroup("FlowchartDiagram");
			else if (diagram is Core.Diagrams.Other.ConcurrencyDiagram)
				mainToolbox.ShowGroup("ConcurrencyDiagram");
			else if (diagram is Core.Diagrams.Other.UserStoryMap)
				mainToolbox.ShowGroup("UserStoryMap");
			else if (diagram is Core.Diagrams.Other.MindMap)
				mainToolbox.ShowGroup("MindMap");
			else if (diagram is Core.Diagrams.Other.LayerDiagram)
				mainToolbox.ShowGroup("LayerDiagram");
			else if (diagram is Core.Diagrams.Other.ComputerNetworkDiagram)
				mainToolbox.ShowGroup("ComputerNetworkDiagram");
			else if (diagram is ElleRen.Core.Diagrams.SysMLDiagrams.SysMLInternalBlockDiagram)
			{
				// SysML internal block diagrams show only their own group.
				mainToolbox.ShowGroup("SysMLInternalBlockDiagram");
			}
			else if (diagram is ElleRen.Core.Diagrams.SysMLDiagrams.SysMLBlockDefinitionDiagram)
			{
				mainToolbox.ShowGroup("SysMLBlockDefinitionDiagram");
			}
			else if (diagram is ElleRen.Core.Diagrams.SysMLDiagrams.SysMLActivityDiagram)
				mainToolbox.ShowGroup("SysMLActivityDiagram");
			else if (diagram is ElleRen.Core.Diagrams.SysMLDiagrams.SysMLSequenceDiagram)
				mainToolbox.ShowGroup("SequenceDiagram");
			else if (diagram is ElleRen.Core.Diagrams.SysMLDiagrams.SysMLUseCaseDiagram)
				mainToolbox.ShowGroup("UseCaseDiagram");
			else if (diagram is ElleRen.Core.Diagrams.SysMLDiagrams.SysMLStateMachineDiagram)
				mainToolbox.ShowGroup("StateMachineDiagram");
			else if (diagram is ElleRen.Core.Diagrams.SysMLDiagrams.SysMLRequirementDiagram)
				mainToolbox.ShowGroup("SysMLRequirementDiagram");
			else if (diagram is ElleRen.Core.Diagrams.SysMLDiagrams.SysMLParametricDiagram)
				mainToolbox.ShowGroup("SysMLParametricDiagram");
			else if (diagram is ElleRen.Core.Diagrams.SysMLDiagrams.SysMLPackageDiagram)
			{
				// SysML package diagrams show two groups: their own and the shared SysML
				// relationships group.
				mainToolbox.ShowGroup("SysMLPackageDiagram");
				mainToolbox.ShowGroup("SysMLRelationships");
			}
			else if (diagram is Core.Diagrams.Other.RobustnessDiagram)
				mainToolbox.ShowGroup("RobustnessDiagram");
			else if (diagram is Core.Diagrams.Bpmn.BpmnConversationDiagram)
				mainToolbox.ShowGroup("BpmnConversationDiagram");
			else if (diagram is Core.Diagrams.Bpmn.BpmnCollaborationDiagram)
				mainToolbox.ShowGroup("BpmnCollaborationDiagram");
			else if (diagram is Core.Diagrams.Bpmn.BpmnChoreographyDiagram)
				mainToolbox.ShowGroup("BpmnChoreographyDiagram");
			else if (diagram is Core.Diagrams.Jsd.EntityStructureDiagram)
				mainToolbox.ShowGroup("JsdEntityStructureDiagram");
			else if (diagram is Core.Diagrams.Jsd.NetworkDiagram)
				mainToolbox.ShowGroup("JsdNetworkDiagram");
			else if (diagram is Core.Diagrams.Other.HierarchicalTaskAnalysisDiagram)
				mainToolbox.ShowGroup("HierarchicalTaskAnalysisDiagram");
			else if (diagram is Core.Diagrams.Ssadm.EntityLifeHistoryDiagram)
				mainToolbox.ShowGroup("EntityLifeHistoryDiagram");
			else if (diagram is Core.Diagrams.Other.VennDiagram || diagram is Core.Diagrams.Other.LinearVennDiagram || diagram is Core.Diagrams.Other.RadialVennDiagram)
				mainToolbox.ShowGroup("VennDiagram");
			else if (diagram is Core.Diagrams.Other.BehaviorTreeDiagram)
				mainToolbox.ShowGroup("BehaviorTree");
			else if (diagram is Core.Diagrams.Other.StructureChart)
				mainToolbox.ShowGroup("StructureChart");
			else if (diagram is Core.Diagrams.Other.GrafcetDiagram)
				mainToolbox.ShowGroup("GrafcetDiagram");
			else if (diagram is Core.Diagrams.Other.RoadmapDiagram)
				mainToolbox.ShowGroup("RoadmapDiagram");
			else if (diagram is Core.Diagrams.Other.NassiShneidermanDiagram)
				mainToolbox.ShowGroup("NassiShneidermanDiagram");
			else if (diagram is Core.Diagrams.Other.PetriNetDiagram)
				mainToolbox.ShowGroup("PetriNetDiagram");
			else if (diagram is Core.Diagrams.Other.AutosarDiagram)
				mainToolbox.ShowGroup("AutosarDiagram");
			else if (diagram is Core.Diagrams.Other.CauseAndEffectGraph)
				mainToolbox.ShowGroup("CauseAndEffectGraph");
			else if (diagram is Core.Diagrams.Other.OrganizationalChart)
				mainToolbox.ShowGroup("OrganizationalChart");
			else if (diagram is Core.Diagrams.Other.ObjectRoleMappingDiagram)
				mainToolbox.ShowGroup("ObjectRoleMappingDiagram");
			else if (diagram is Core.Diagrams.Other.UpnDiagram)
				mainToolbox.ShowGroup("UpnDiagram");
			else if (diagram is Core.Diagrams.Other.GanttChart)
				mainToolbox.ShowGroup("GanttChart");
			else if (diagram is Core.Diagrams.C4.C4ComponentDiagram)
				mainToolbox.ShowGroup("C4ComponentDiagram");
			else if (diagram is Core.Diagrams.C4.C4ContainerDiagram)
				mainToolbox.ShowGroup("C4ContainerDiagram");
			else if (diagram is Core.Diagrams.C4.C4SystemContextDiagram)
				mainToolbox.ShowGroup("C4SystemContextDiagram");
			else if (diagram is Core.Diagrams.C4.C4DeploymentDiagram)
				mainToolbox.ShowGroup("C4DeploymentDiagram");
			else if (diagram is Core.Diagrams.Presentation.Slide)
				mainToolbox.ShowGroup("Presentation");
			else if (diagram is Core.Diagrams.ArchiMate.ArchiMateDiagram)
			{
				// ArchiMate diagrams show nine groups at once: relationships plus one group for
				// each of the eight element families below.
				mainToolbox.ShowGroup("ArchiMateRelationships");
				mainToolbox.ShowGroup("ArchiMateBusiness");
				mainToolbox.ShowGroup("ArchiMateApplication");
				mainToolbox.ShowGroup("ArchiMateTechnology");
				mainToolbox.ShowGroup("ArchiMateImplementation");
				mainToolbox.ShowGroup("ArchiMateMotivation");
				mainToolbox.ShowGroup("ArchiMateStrategy");
				mainToolbox.ShowGroup("ArchiMatePhysical");
				mainToolbox.ShowGroup("ArchiMateComposition");
			}
			else if (diagram is Core.Diagrams.Other.InfographicDiagram)
			{
				// Infographics show three groups, including the generic "Chart" group.
				mainToolbox.ShowGroup("Infographic");
				mainToolbox.ShowGroup("InfographicPaths");
				mainToolbox.ShowGroup("Chart");
			}
			else if (diagram is Core.Diagrams.Other.CmmnDiagram)
			{
				mainToolbox.ShowGroup("Cmmn");
			}
			else if (diagram is Core.Diagrams.Other.DmnDiagram)
			{
				mainToolbox.ShowGroup("Dmn");
			}
			else if (diagram is Core.Diagrams.Other.FiniteStateMachineDiagram)
			{
				mainToolbox.ShowGroup("FiniteStateMachine");
			}
			else if (diagram is Core.Diagrams.Other.IStarDiagram)
			{
				mainToolbox.ShowGroup("IStar");
			}
			else if (diagram is Core.Diagrams.Other.TutorialDiagram)
			{
				mainToolbox.ShowGroup("Tutorial");
			}
			else if (diagram is Core.Diagrams.Other.FaultTreeAnalysisDiagram)
			{
				mainToolbox.ShowGroup("FaultTreeAnalysis");
			}
			else if (diagram is Core.Diagrams.Other.EventTreeAnalysisDiagram)
			{
				mainToolbox.ShowGroup("EventTreeAnalysis");
			}
			else if (diagram is Core.Diagrams.Custom.CustomDiagram customDiagram)
			{
				// Custom diagrams show the generic group and then build groups from the diagram's
				// definition. For every other diagram type, the groups kept in customDiagramGroups
				// are removed further down.
				mainToolbox.ShowGroup("CustomDiagram");
				UpdateCustomDiagramToolGroup(customDiagram.CustomDiagramDefinition);
			}
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlMixedDiagram)
			{
				// Mixed UML diagrams combine thirteen UML groups. The timing diagram group is not
				// among them.
				mainToolbox.ShowGroup("ClassDiagram");
				mainToolbox.ShowGroup("UseCaseDiagram");
				mainToolbox.ShowGroup("ActivityDiagram");
				mainToolbox.ShowGroup("InteractionOverviewDiagram");
				mainToolbox.ShowGroup("SequenceDiagram");
				mainToolbox.ShowGroup("StateMachineDiagram");
				mainToolbox.ShowGroup("DeploymentDiagram");
				mainToolbox.ShowGroup("PackageDiagram");
				mainToolbox.ShowGroup("ObjectDiagram");
				mainToolbox.ShowGroup("ProfileDiagram");
				mainToolbox.ShowGroup("CommunicationDiagram");
				mainToolbox.ShowGroup("CompositeStructureDiagram");
				mainToolbox.ShowGroup("ComponentDiagram");
			}
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlModelDiagram)
			{
				mainToolbox.ShowGroup("ModelDiagram");
			}
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlInformationFlowDiagram)
			{
				mainToolbox.ShowGroup("InformationFlowDiagram");
			}
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlManifestationDiagram)
			{
				mainToolbox.ShowGroup("ManifestationDiagram");
			}
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlOpenApiDiagram)
			{
				// OpenAPI diagrams also get the JSON schema group.
				mainToolbox.ShowGroup("UmlOpenApiDiagram");
				mainToolbox.ShowGroup("UmlJsonSchemaDiagram");
			}
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlWsdlDiagram)
			{
				mainToolbox.ShowGroup("UmlWsdlDiagram");
			}
			else if (diagram is Core.Diagrams.UmlDiagrams.UmlJsonSchemaDiagram)
			{
				mainToolbox.ShowGroup("UmlJsonSchemaDiagram");
			}
			else if (diagram is Core.Diagrams.Other.FeatureModelDiagram)
			{
				mainToolbox.ShowGroup("FeatureModelDiagram");
			}
			else if (diagram is Core.Diagrams.Other.TimeEstimationDiagram)
			{
				mainToolbox.ShowGroup("TimeEstimationDiagram");
			}
			else if (diagram is Core.Diagrams.Other.QuickDiagram)
			{
				mainToolbox.ShowGroup("QuickDiagram");
			}
			else if (diagram is Core.Diagrams.Idef.Idef0Diagram)
			{
				mainToolbox.ShowGroup("Idef0Diagram");
			}
			else if (diagram is Core.Diagrams.Idef.Idef3ProcessDiagram)
			{
				mainToolbox.ShowGroup("Idef3ProcessDiagram");
			}
			else if (diagram is Core.Diagrams.Idef.Idef3ObjectDiagram)
			{
				mainToolbox.ShowGroup("Idef3ObjectDiagram");
			}
			else if (diagram is Core.Diagrams.SysML2Diagrams.SysMLGeneralViewDiagram)
			{
				mainToolbox.ShowGroup("SysMLGeneralView");
			}
			else if (diagram is Core.Diagrams.SysML2Diagrams.SysMLInterconnectionViewDiagram)
			{
				mainToolbox.ShowGroup("SysMLInterconnectionView");
			}
			else if (diagram is Core.Diagrams.SysML2Diagrams.SysMLActionFlowViewDiagram)
			{
				mainToolbox.ShowGroup("SysMLActionFlowView");
			}
			else if (diagram is Core.Diagrams.SysML2Diagrams.SysMLStateTransitionViewDiagram)
			{
				mainToolbox.ShowGroup("SysMLStateTransitionView");
			}
			else if (diagram is Core.Diagrams.SysML2Diagrams.SysMLCaseViewDiagram)
			{
				mainToolbox.ShowGroup("SysMLCaseView");
			}
			else if (diagram is Core.Diagrams.SysML2Diagrams.SysMLSequenceViewDiagram)
			{
				mainToolbox.ShowGroup("SysMLSequenceView");
			}
			else if (diagram is Core.Diagrams.Other.CircuitDiagram)
			{
				mainToolbox.ShowGroup("CircuitDiagram");
			}
			else if (diagram is Core.Diagrams.Other.FishboneDiagram)
			{
				mainToolbox.ShowGroup("FishboneDiagram");
			}
			else if (diagram is Core.Diagrams.Other.CalculationDiagram)
			{
				mainToolbox.ShowGroup("CalculationDiagram");
			}
			else
			{
				// Any class not tested above falls back to its runtime class name as the group
				// name. For example, a class named FooDiagram asks for a group called
				// "FooDiagram", so a new type needs no branch if a group with that exact name
				// exists.
				mainToolbox.ShowGroup(diagram.GetType().Name);
			}

			// HideAllGroups has already hidden these groups, but here they are removed from the
			// toolbox whenever the diagram is not a custom one.
			if (!(diagram is CustomDiagram))
			{
				foreach (var customDiagramGroup in customDiagramGroups)
					mainToolbox.RemoveGroup(customDiagramGroup);
			}

			// When this runs on the UI thread, the worker's Invoke cannot execute until this
			// method returns, so the Favorite group appears after "Drawing" is shown and the order
			// is restored.
			UpdateFavoriteToolGroupInBackground(diagram);

			// "Drawing" is shown for every diagram that has an editor, after its type-specific
			// groups.
			mainToolbox.ShowGroup("Drawing");

			// The saved order is applied last, once every group for this diagram has been shown.
			RestoreToolboxOrder();
		}

		/// <summary>
		/// Updates favorite group in background.
		/// </summary>
		/// <param name="diagram">The diagram.</param>
		public void UpdateFavoriteToolGroupInBackground(Diagram diagram)
		{
			// The flag is checked and set inside one lock so two callers cannot both start a task.
			// A call that arrives while an update is running is dropped, not queued, so the
			// favorites then reflect the diagram given to the task that is already running.
			lock (this.favoriteGroupUpdateLock)
			{
				if (isFavoriteGroupUpdateRunning)
				{
					return;
				}
				else
				{
					isFavoriteGroupUpdateRunning = true;
				}
			}

			// The usage statistics are computed on a thread-pool thread, so that work must not
			// touch controls. Only the delegate passed to Invoke does.
			Task.Run(() =>
			{
				// The diagram captured here is the one passed to this call, even if the editor
				// switches diagrams before the task runs.
				var toolUsages = UpdateFavoriteToolGroup(diagram);

				// Any exception thrown by Invoke or by the delegate, such as one raised after the
				// form's handle is gone, is swallowed. The flag is then cleared only if the
				// delegate reached its lock block.
				try
				{
					// Invoke blocks the worker until the UI thread has run the delegate. Because
					// the flag is cleared inside it, after the buttons are rebuilt, no new update
					// can start while the group is half built.
					this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
					{
						// Runs on the UI thread, so it may safely clear and add toolbox buttons.
						UpdateGUIAfterFavoriteToolGroupChanged(toolUsages);

						lock (this.favoriteGroupUpdateLock)
						{
							// Clearing the flag under the same lock used for the check-and-set
							// lets the next caller start a fresh update.
							isFavoriteGroupUpdateRunning = false;
						}
					}));
				}
				catch
				{
				}
			});
		}

		/// <summary>
		/// Rebuilds the favorite group from scratch on the UI thread, adding buttons in the order
		/// of toolUsages.
		/// </summary>
		private void UpdateGUIAfterFavoriteToolGroupChanged(List<ToolUsageStatistics> toolUsages)
		{
			// Old buttons are cleared first, so a tool that is no longer in the list disappears.
			favoriteToolsGroup.ClearButtons();

			foreach (var toolUsage in toolUsages)
			{
				// Usages without a tool definition are skipped.
				var toolDef = toolUsage.Tool;
				if (toolDef != null)
				{
					// A favorite copies the text, icon and shortcut of the matching main-toolbox
					// button. Tools with no such button are skipped. The second argument reflects
					// the diagram in context when this runs, not the diagram passed to the
					// background update.
					var buttonForTool = mainToolbox.FindButton(toolDef.Name, applicationProcessor.ContextDiagram is Core.Diagrams.Other.QuickDiagram);
					if (buttonForTool != null)
					{
						// Each favorite button is bound to the tool definition itself, so clicking
						// it uses the same tool as the original button.
						AddToolButton(favoriteToolsGroup, buttonForTool.Text, buttonForTool.Icon, toolDef, buttonForTool.ShortcutKeys);
					}
				}
			}

			// For example, three usages where one has no tool and another has no matching button
			// leave one button, so the group is shown. If no buttons remain, the group is hidden.
			if (favoriteToolsGroup.Buttons.Count > 0)
				mainToolbox.ShowGroup("Favorite");
			else
				favoriteToolsGroup.Visible = false;
		}
	}
}
