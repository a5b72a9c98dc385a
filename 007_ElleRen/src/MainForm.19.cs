/*
 * Builds toolbox button groups for the main form. One method turns a user-defined element
 * definition into a tool button, choosing the tool class from the element's basic type. The other
 * methods each build a fixed group of icon-style buttons for one diagram kind. Every group follows
 * the same steps: create it with a key name, give it a localized title from the "Toolbox" section,
 * and add buttons through AddToolButton, each with a caption, an SVG icon, a tool definition and a
 * shortcut key. Derived custom elements are built from the buttons held in
 * allBasicElementToolButtons, so that dictionary must already hold the base tool's button when
 * they are added.
 */
namespace ElleRen
{
	using Dialogs;
	using GarreTix.Controls;
	using GarreTix.Controls.Base;
	using GarreTix.Controls.ExpanderToolbar;
	using GarreTix.Localization;
	using ElleRen.Core;
	using ElleRen.Core.CommandProcessing;
	using ElleRen.Core.CustomDiagramming;
	using ElleRen.Core.Diagramming;
	using ElleRen.Core.Diagramming.Canvas;
	using ElleRen.Core.Diagramming.Tools;
	using ElleRen.Core.Diagramming.Tools.Catalogs;
	using ElleRen.Core.Diagramming.Tools.CustomDiagram;
	using ElleRen.Core.MetaModel;
	using ElleRen.Core.Projecting;
	using ElleRen.Gui;
	using ThirdPartyRepositoryBrowser.Core;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq.Expressions;
	using System.Windows.Forms;
	using ElleRen.Resources.Properties;
	using Core.Properties;
	using Svg;
	using Synchro;
	using Button = GarreTix.Controls.ExpanderToolbar.Button;

	/// <summary>
	/// Main form for the application.
	/// </summary>
	public partial class MainForm : EnhancedRibbonForm, IMainForm
	{
		/// <summary>
		/// Maps the type reported by the MetaModel for a built-in element to that element's toolbox
		/// button. AddCustomDiagramElementTool only reads it. A derived element whose base type has
		/// no entry here gets no button at all.
		/// </summary>
		Dictionary<Type, Button> allBasicElementToolButtons = new Dictionary<Type, Button>();
		/// <summary>
		/// Form-level group; inside AddCustomDiagramElementTool the parameter of the same name
		/// hides this field, so that method works only on the group passed in.
		/// </summary>
		ExpanderGroup customDiagramToolGroup;

		/// <summary>
		/// Picks the tool class from element.BasicType. If the element has no ToolboxIcon, box-like
		/// kinds fall back to the UmlClass icon and link-like kinds to UmlUnspecifiedAssociation.
		/// Each ToolDefinition gets a new ToolCatalog, element.TypeName and a factory lambda that
		/// captures element, so a fresh tool is built with the given globalTool and canvasProcessor
		/// each time the factory runs. BasicType values not handled by the switch add no button.
		/// </summary>
		void AddCustomDiagramElementTool(ExpanderGroup customDiagramToolGroup, ElementDefinition element)
		{
			switch (element.BasicType)
			{
				case BasicElementType.Container:
					// Plain container: drawn with BoxTool and registered as ToolType.Box.
					AddToolButton(customDiagramToolGroup, element.Name, element.ToolboxIcon ?? SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), new ToolDefinition(new ToolCatalog(), element.TypeName, ToolType.Box, (globalTool, canvasProcessor) => new BoxTool(canvasProcessor, globalTool, new CustomToolParameters(element))), element.GetShortcutKey());
					break;
				case BasicElementType.Link:
					// Link elements become relationship tools; this is the only non-derived case
					// using ToolType.Relationship.
					AddToolButton(customDiagramToolGroup, element.Name, element.ToolboxIcon ?? SvgIcon.FromBytes(Resources.Properties.Resources.UmlUnspecifiedAssociation), new ToolDefinition(new ToolCatalog(), element.TypeName, ToolType.Relationship, (globalTool, canvasProcessor) => new RelationshipTool(canvasProcessor, globalTool, new CustomToolParameters(element))), element.GetShortcutKey());
					break;
				case BasicElementType.ContainerWithCaptionBar:
					// Container whose caption sits in a bar: LabeledBoxTool, still ToolType.Box.
					AddToolButton(customDiagramToolGroup, element.Name, element.ToolboxIcon ?? SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), new ToolDefinition(new ToolCatalog(), element.TypeName, ToolType.Box, (globalTool, canvasProcessor) => new LabeledBoxTool(canvasProcessor, globalTool, new CustomToolParameters(element))), element.GetShortcutKey());
					break;
				case BasicElementType.ContainerWithTextBorders:
					// Container with text on its borders: BorderBoxTool, still ToolType.Box.
					AddToolButton(customDiagramToolGroup, element.Name, element.ToolboxIcon ?? SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), new ToolDefinition(new ToolCatalog(), element.TypeName, ToolType.Box, (globalTool, canvasProcessor) => new BorderBoxTool(canvasProcessor, globalTool, new CustomToolParameters(element))), element.GetShortcutKey());
					break;
				case BasicElementType.DerivedRelationship:
					// DerivedFromType is an id in the meta model; a null result means the id is
					// unknown, and the element silently gets no button.
					var metaItem = MetaModel.Instance.GetElementTypeById(element.DerivedFromType);
					if (metaItem != null)
					{
						var baseToolType = metaItem.Type;
						// The base type must already have a registered button; if it does not,
						// nothing is added for this element.
						if (allBasicElementToolButtons.ContainsKey(baseToolType))
						{
							var toolButton = allBasicElementToolButtons[baseToolType];
							// The derived tool's kind follows the base button's
							// ToolDefinition.Type. For a relationship base,
							// DerivedRelationshipTool receives the base ToolDefinition through
							// CustomToolParameters. For a box base, DerivedEntityTool does. For
							// any other tool, the base button object itself is added to this
							// group, so the same Button instance sits in two groups. The lambdas
							// capture toolButton and read its Tool only when the factory runs.
							if (toolButton.Tool is ToolDefinition toolDefinition && toolDefinition.Type == ToolType.Relationship)
							{
								AddToolButton(customDiagramToolGroup, element.Name, element.ToolboxIcon ?? SvgIcon.FromBytes(Resources.Properties.Resources.UmlUnspecifiedAssociation), new ToolDefinition(new ToolCatalog(), element.TypeName, ToolType.Relationship, (globalTool, canvasProcessor) => new DerivedRelationshipTool(canvasProcessor, globalTool, new CustomToolParameters(element, (ToolDefinition)toolButton.Tool))), element.GetShortcutKey());
							}
							else if (toolButton.Tool is ToolDefinition toolDefinition2 && toolDefinition2.Type == ToolType.Box)
							{
								// Box-based derived element: same capture of toolButton as above,
								// but it yields a DerivedEntityTool and uses the UmlClass fallback
								// icon.
								AddToolButton(customDiagramToolGroup, element.Name, element.ToolboxIcon ?? SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), new ToolDefinition(new ToolCatalog(), element.TypeName, ToolType.Box, (globalTool, canvasProcessor) => new DerivedEntityTool(canvasProcessor, globalTool, new CustomToolParameters(element, (ToolDefinition)toolButton.Tool))), element.GetShortcutKey());
							}
							else
								customDiagramToolGroup.AddButton(toolButton);
						}
					}
					break;
			}
		}

		/// <summary>
		/// Venn diagram group with three buttons (container, circle, label), bound to V, C and L.
		/// </summary>
		ExpanderGroup GetVennDiagramToolGroup()
		{
			var grp = new ExpanderGroup("VennDiagram");
			// The title is looked up with the form name, the "Toolbox" section and the group's own
			// key, so the group name and its title key must stay equal.
			grp.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "VennDiagram");
			// Icons style shows buttons as icons.
			grp.Style = ButtonListStyle.Icons;

			// A localizer scoped to the same "Toolbox" section, so each caption below needs only
			// its short key.
			var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
			AddToolButton(grp, localizer.Get("VennContainer"), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), VennToolCatalog.VennContainerTool, Keys.V);
			AddToolButton(grp, localizer.Get("VennCircle"), SvgIcon.FromBytes(Resources.Properties.Resources.VennCircle), VennToolCatalog.VennCircleTool, Keys.C);
			AddToolButton(grp, localizer.Get("VennLabel"), SvgIcon.FromBytes(Resources.Properties.Resources.VennLabel), VennToolCatalog.VennLabelTool, Keys.L);
			return grp;
		}

		/// <summary>
		/// CRC card group holding a single CRC card button, bound to C.
		/// </summary>
		ExpanderGroup GetCrcDiagramToolGroup()
		{
			var grp = new ExpanderGroup("CrcCardDiagram");
			grp.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "CrcCardDiagram");
			grp.Style = ButtonListStyle.Icons;

			var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
			AddToolButton(grp, localizer.Get("CRC Card"), SvgIcon.FromBytes(Resources.Properties.Resources.CrcCard), CrcToolCatalog.CrcCardTool, Keys.C);

			return grp;
		}

		/// <summary>
		/// Data flow diagram group with five buttons: external entity, process, data store, flow
		/// and gate, bound to E, P, S, F and G.
		/// </summary>
		ExpanderGroup GetDataFlowDiagramToolGroup()
		{
			var grp = new ExpanderGroup("DataFlowDiagram");
			grp.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "DataFlowDiagram");
			grp.Style = ButtonListStyle.Icons;

			var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
			// External entities reuse the generic rectangle icon rather than a dedicated one.
			AddToolButton(grp, localizer.Get("External Entity"), SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), DfdToolCatalog.ExternalTool, Keys.E);
			AddToolButton(grp, localizer.Get("Process"), SvgIcon.FromBytes(Resources.Properties.Resources.DataFlowProcess), DfdToolCatalog.ProcessTool, Keys.P);
			AddToolButton(grp, localizer.Get("Data Store"), SvgIcon.FromBytes(Resources.Properties.Resources.DataStore), DfdToolCatalog.DataStoreTool, Keys.S);
			AddToolButton(grp, localizer.Get("Data Flow"), SvgIcon.FromBytes(Resources.Properties.Resources.Flow), DfdToolCatalog.DataFlowTool, Keys.F);
			AddToolButton(grp, localizer.Get("Gate"), SvgIcon.FromBytes(Resources.Properties.Resources.DataFlowGate), DfdToolCatalog.GateTool, Keys.G);
			return grp;
		}

		/// <summary>
		/// Structure chart group with six buttons. Keys.L is passed for both Library Module and
		/// Loop, and Keys.D for both Condition and Data Couple.
		/// </summary>
		ExpanderGroup GetStructureChartToolGroup()
		{
			var grp = new ExpanderGroup("StructureChart");
			grp.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "StructureChart");
			grp.Style = ButtonListStyle.Icons;

			var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
			// Control modules reuse the generic rectangle icon, the same one as the data flow
			// external entity.
			AddToolButton(grp, localizer.Get("Control Module"), SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), StructureChartToolCatalog.ControlModuleTool, Keys.M);
			AddToolButton(grp, localizer.Get("Library Module"), SvgIcon.FromBytes(Resources.Properties.Resources.StructureChartLibraryModule), StructureChartToolCatalog.LibraryModuleTool, Keys.L);
			AddToolButton(grp, localizer.Get("Condition"), SvgIcon.FromBytes(Resources.Properties.Resources.StructureChartCondition), StructureChartToolCatalog.ConditionTool, Keys.D);
			AddToolButton(grp, localizer.Get("Loop"), SvgIcon.FromBytes(Resources.Properties.Resources.StructureChartLoop), StructureChartToolCatalog.LoopTool, Keys.L);
			AddToolButton(grp, localizer.Get("Control Couple"), SvgIcon.FromBytes(Resources.Properties.Resources.StructureChartControlCouple), StructureChartToolCatalog.ControlCoupleTool, Keys.C);
			AddToolButton(grp, localizer.Get("Data Couple"), SvgIcon.FromBytes(Resources.Properties.Resources.StructureChartDataCouple), StructureChartToolCatalog.DataCoupleTool, Keys.D);

			return grp;
		}
		
		/// <summary>
		/// Behavior tree group with twelve buttons. Apart from Connector and System State
		/// Realization, all reuse the StateRealization icon, so the buttons differ only in caption
		/// and shortcut.
		/// </summary>
		ExpanderGroup GetBehaviorTreeToolGroup()
		{
			var grp = new ExpanderGroup("BehaviorTree");
			grp.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "BehaviorTree");
			grp.Style = ButtonListStyle.Icons;

			var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
			// Connector reuses the Flow icon shared with the data flow tool.
			AddToolButton(grp, localizer.Get("Connector"), SvgIcon.FromBytes(Resources.Properties.Resources.Flow), BehaviorTreeToolCatalog.ConnectorTool, Keys.C);
			AddToolButton(grp, localizer.Get("State Realization"), SvgIcon.FromBytes(Resources.Properties.Resources.StateRealization), BehaviorTreeToolCatalog.StateRealizationTool, Keys.R);
			AddToolButton(grp, localizer.Get("System State Realization"), SvgIcon.FromBytes(Resources.Properties.Resources.SystemStateRealization), BehaviorTreeToolCatalog.SystemStateRealizationTool, Keys.S);
			AddToolButton(grp, localizer.Get("Selection"), SvgIcon.FromBytes(Resources.Properties.Resources.StateRealization), BehaviorTreeToolCatalog.SelectionTool, Keys.L);
			AddToolButton(grp, localizer.Get("Event"), SvgIcon.FromBytes(Resources.Properties.Resources.StateRealization), BehaviorTreeToolCatalog.EventTool, Keys.E);
			AddToolButton(grp, localizer.Get("Guard"), SvgIcon.FromBytes(Resources.Properties.Resources.StateRealization), BehaviorTreeToolCatalog.GuardTool, Keys.G);
			AddToolButton(grp, localizer.Get("Internal Input Event"), SvgIcon.FromBytes(Resources.Properties.Resources.StateRealization), BehaviorTreeToolCatalog.InternalInputEventTool, Keys.I);
			AddToolButton(grp, localizer.Get("Internal Output Event"), SvgIcon.FromBytes(Resources.Properties.Resources.StateRealization), BehaviorTreeToolCatalog.InternalOutputEventTool, Keys.O);
			AddToolButton(grp, localizer.Get("External Input Event"), SvgIcon.FromBytes(Resources.Properties.Resources.StateRealization), BehaviorTreeToolCatalog.ExternalInputEventTool, Keys.X);
			AddToolButton(grp, localizer.Get("External Output Event"), SvgIcon.FromBytes(Resources.Properties.Resources.StateRealization), BehaviorTreeToolCatalog.ExternalOutputEventTool, Keys.T);
			AddToolButton(grp, localizer.Get("Empty Node"), SvgIcon.FromBytes(Resources.Properties.Resources.StateRealization), BehaviorTreeToolCatalog.EmptyNodeTool, Keys.Y);
			AddToolButton(grp, localizer.Get("AtomicComposition"), SvgIcon.FromBytes(Resources.Properties.Resources.StateRealization), BehaviorTreeToolCatalog.AtomicCompositionTool, Keys.A);
			
			return grp;
		}

		/// <summary>
		/// ArchiMate relationship group with fourteen buttons. Composition, aggregation,
		/// specialization, realization and influence reuse the matching UML icons.
		/// </summary>
		ExpanderGroup GetArchiMateRelationshipsToolGroup()
		{
			var grp = new ExpanderGroup("ArchiMateRelationships");
			grp.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ArchiMateRelationships");
			grp.Style = ButtonListStyle.Icons;

			var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
			AddToolButton(grp, localizer.Get("Composition"), SvgIcon.FromBytes(Resources.Properties.Resources.UmlComposition), ArchiMateToolCatalog.ArchCompositionTool, Keys.C);
			AddToolButton(grp, localizer.Get("Aggregation"), SvgIcon.FromBytes(Resources.Properties.Resources.UmlAggregation), ArchiMateToolCatalog.ArchAggregationTool, Keys.A);
			AddToolButton(grp, localizer.Get("Assignment"), SvgIcon.FromBytes(Resources.Properties.Resources.ArchiMateAssignment), ArchiMateToolCatalog.ArchAssignmentTool, Keys.I);
			AddToolButton(grp, localizer.Get("Specialization"), SvgIcon.FromBytes(Resources.Properties.Resources.UmlGeneralization), ArchiMateToolCatalog.ArchSpecializationTool, Keys.S);
			AddToolButton(grp, localizer.Get("Realization"), SvgIcon.FromBytes(Resources.Properties.Resources.UmlRealization), ArchiMateToolCatalog.ArchRealizationTool, Keys.R);
			// Used By and Serving both use the GenericDirectedLine icon.
			AddToolButton(grp, localizer.Get("Used By"), SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), ArchiMateToolCatalog.ArchUsedByTool, Keys.U);
			AddToolButton(grp, localizer.Get("Access"), SvgIcon.FromBytes(Resources.Properties.Resources.ArchiMateAccessBidirectional), ArchiMateToolCatalog.ArchAccessTool, Keys.E);
			AddToolButton(grp, localizer.Get("Association"), SvgIcon.FromBytes(Resources.Properties.Resources.GenericLine), ArchiMateToolCatalog.ArchAssociationTool, Keys.O);
			AddToolButton(grp, localizer.Get("Triggering"), SvgIcon.FromBytes(Resources.Properties.Resources.ArchiMateTriggering), ArchiMateToolCatalog.ArchTriggeringTool, Keys.T);
			AddToolButton(grp, localizer.Get("Flow"), SvgIcon.FromBytes(Resources.Properties.Resources.ArchimateFlow), ArchiMateToolCatalog.ArchFlowTool, Keys.F);
			// From Influence onward the four buttons pass Keys.None rather than a letter.
			AddToolButton(grp, localizer.Get("Influence"), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), ArchiMateToolCatalog.ArchInfluenceTool, Keys.None);
			AddToolButton(grp, localizer.Get("Serving"), SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), ArchiMateToolCatalog.ArchServingTool, Keys.None);
			// The two junction tools are shape tools placed in this relationships group, told
			// apart by the And and Or icons.
			AddToolButton(grp, localizer.Get("Junction (And)"), SvgIcon.FromBytes(Resources.Properties.Resources.ArchiMateAnd), ArchiMateToolCatalog.ArchJunctionTool, Keys.None);
			AddToolButton(grp, localizer.Get("Junction (Or)"), SvgIcon.FromBytes(Resources.Properties.Resources.ArchiMateOr), ArchiMateToolCatalog.ArchOrJunctionTool, Keys.None);
			return grp;
		}
	}
}
