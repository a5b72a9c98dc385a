/*
 * Builds the toolbox button groups for SysML parametric, requirement and activity diagrams and for
 * SysML relationships. Each builder gets a localizer for the "Toolbox" section of this form and
 * creates a large-style ExpanderGroup whose identifier and title key are the same string. It then
 * calls AddToolButton once per tool, passing a localized label, an SVG icon from the embedded
 * resources, a tool taken from SysMLToolCatalog or UmlToolCatalog, and a shortcut key. The
 * parametric, requirement and activity builders add buttons only when the UmlRoundTripEngineering
 * feature is available, while the relationships builder always adds its three buttons.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Windows.Forms;
using GarreTix;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.AppTutorial;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Synchro;

using ThirdPartyRepositoryBrowser;
using ThirdPartyRepositoryBrowser.Core;
using ElleRen.Resources.Properties;
using System.Data;
using ElleRen.Svg;

namespace ElleRen
{
	public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider, ITutorialTargetContext
	{
		/// <summary>
		/// Every localizer lookup in the builders uses this value as its first key, so changing it
		/// changes which localized titles and labels all four groups receive.
		/// </summary>
		public override string LocalizedFormName
		{
			get { return "MainForm"; }
		}

		/// <summary>
		/// Returns the SysML parametric diagram group; when the round-trip feature is unavailable,
		/// it comes back titled but with no buttons.
		/// </summary>
		private ExpanderGroup GetSysMLParametricDiagramToolGroup()
		{
			// The specialized localizer is bound to the form and the "Toolbox" section, so each
			// later Get call supplies only the label key, such as "Constraint Property".
			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
			// The group name and the title key are both "SysMLParametricDiagram", which keeps the
			// group's identifier and its localized heading paired.
			ExpanderGroup group = new ExpanderGroup("SysMLParametricDiagram") { Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "SysMLParametricDiagram"), Style = ButtonListStyle.Large };
			// The feature gate covers every button, so the group is either full or empty, never
			// partly filled.
			if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.UmlRoundTripEngineering))
			{
				// Constraint property and its parameter tool below share the UmlClass icon, so
				// only the label and the A or M shortcut tell the two buttons apart.
				AddToolButton(group, localizer.Get("Constraint Property", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), SysMLToolCatalog.ConstraintPropertyTool, Keys.A);
				AddToolButton(group, localizer.Get("Constraint Property Parameter", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), SysMLToolCatalog.ConstraintPropertyParameterTool, Keys.M);
				AddToolButton(group, localizer.Get("Property", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlProperty), SysMLToolCatalog.PropertyTool, Keys.E);
				// Connector and Port come from the general UML catalog rather than the SysML one,
				// so these buttons reuse the same tool objects as the UML diagram toolboxes.
				AddToolButton(group, localizer.Get("Connector", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlUnspecifiedAssociation), UmlToolCatalog.ConnectorTool, Keys.C);
				AddToolButton(group, localizer.Get("Port", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), UmlToolCatalog.PortTool, Keys.P);
				// The five flow port variants all use the UmlPort icon and differ only in label
				// and in the shortcuts F, J, I, O and N.
				AddToolButton(group, localizer.Get("Flow Port", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), SysMLToolCatalog.FlowPortTool, Keys.F);
				AddToolButton(group, localizer.Get("Flow Port (Conjugated)", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), SysMLToolCatalog.FlowPortConjugatedTool, Keys.J);
				AddToolButton(group, localizer.Get("Flow Port (In)", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), SysMLToolCatalog.FlowPortInTool, Keys.I);
				AddToolButton(group, localizer.Get("Flow Port (Out)", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), SysMLToolCatalog.FlowPortOutTool, Keys.O);
				AddToolButton(group, localizer.Get("Flow Port (In/Out)", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), SysMLToolCatalog.FlowPortInOutTool, Keys.N);
				AddToolButton(group, localizer.Get("Dependency", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), UmlToolCatalog.DependencyTool, Keys.Y);
				// Reference association takes the dependency icon, while the part and shared
				// associations below use the composition and aggregation icons.
				AddToolButton(group, localizer.Get("Reference Association", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), SysMLToolCatalog.ReferenceAssociationTool, Keys.R);
				AddToolButton(group, localizer.Get("Part Association", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlComposition), SysMLToolCatalog.PartAssociationTool, Keys.S);
				AddToolButton(group, localizer.Get("Shared Association", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlAggregation), SysMLToolCatalog.SharedAssociationTool, Keys.H);
				AddToolButton(group, localizer.Get("Generalization", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlGeneralization), UmlToolCatalog.GeneralizationTool, Keys.Z);
				AddToolButton(group, localizer.Get("Containment", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlContainment), UmlToolCatalog.ContainmentTool, Keys.T);
				// The literal 0 converts implicitly to Keys.None, so the frame button is added
				// with no shortcut letter.
				AddToolButton(group, localizer.Get("Frame", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), SysMLToolCatalog.ParFrameTool, 0);
			}
			// The group is returned whether or not the feature gate let any buttons in.
			return group;
		}

		/// <summary>
		/// Returns the SysML requirement diagram group, gated on the same round-trip feature as the
		/// parametric group.
		/// </summary>
		private ExpanderGroup GetSysMLRequirementDiagramToolGroup()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
			// As in the other builders, "SysMLRequirementDiagram" serves as both the group
			// identifier and its localized title key.
			ExpanderGroup group = new ExpanderGroup("SysMLRequirementDiagram") { Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "SysMLRequirementDiagram"), Style = ButtonListStyle.Large };
			if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.UmlRoundTripEngineering))
			{
				// Requirement, test case and block all reuse the UmlClass icon, so the labels
				// carry the distinction.
				AddToolButton(group, localizer.Get("Requirement", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), SysMLToolCatalog.RequirementTool, Keys.Q);
				AddToolButton(group, localizer.Get("Test Case", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), SysMLToolCatalog.TestCaseTool, Keys.T);
				AddToolButton(group, localizer.Get("Block", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), SysMLToolCatalog.BlockTool, Keys.B);
				// Stakeholder uses the actor icon, the only non-class node icon in this group.
				AddToolButton(group, localizer.Get("Stakeholder", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlActor), SysMLToolCatalog.StakeholderTool, Keys.S);
				// Copy, derive requirement, satisfy, verify, refine and trace all use the
				// dependency icon and differ in label and shortcut.
				AddToolButton(group, localizer.Get("Copy", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), SysMLToolCatalog.CopyTool, Keys.C);
				AddToolButton(group, localizer.Get("Derive Requirement", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), SysMLToolCatalog.DeriveRequirementTool, Keys.D);
				AddToolButton(group, localizer.Get("Satisfy", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), SysMLToolCatalog.SatisfyTool, Keys.S);
				AddToolButton(group, localizer.Get("Verify", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), SysMLToolCatalog.VerifyTool, Keys.V);
				AddToolButton(group, localizer.Get("Refine", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), SysMLToolCatalog.RefineTool, Keys.R);
				AddToolButton(group, localizer.Get("Trace", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), SysMLToolCatalog.TraceTool, Keys.A);
				// Dependency and containment come from the UML catalog; containment takes J here,
				// whereas the parametric group gives it T, because T in this group already belongs
				// to Test Case.
				AddToolButton(group, localizer.Get("Dependency", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), UmlToolCatalog.DependencyTool, Keys.Y);
				AddToolButton(group, localizer.Get("Containment", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlContainment), UmlToolCatalog.ContainmentTool, Keys.J);
				// The frame uses the requirement-specific frame tool and passes 0, which is
				// Keys.None.
				AddToolButton(group, localizer.Get("Frame", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), SysMLToolCatalog.ReqFrameTool, 0);
			}
			return group;
		}

		/// <summary>
		/// Returns the SysML activity diagram group, the largest of the four, gated on the
		/// round-trip feature.
		/// </summary>
		private ExpanderGroup GetSysMLActivityDiagramToolGroup()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
			ExpanderGroup group = new ExpanderGroup("SysMLActivityDiagram") { Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "SysMLActivityDiagram"), Style = ButtonListStyle.Large };
			if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.UmlRoundTripEngineering))
			{
				// Apart from the final frame, every tool in this group comes from UmlToolCatalog,
				// so the activity toolbox shares its tool objects with the UML activity diagrams.
				AddToolButton(group, localizer.Get("Swimlane", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlSwimlane), UmlToolCatalog.SwimlaneTool, Keys.S);
				AddToolButton(group, localizer.Get("Initial Node", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlInitialState), UmlToolCatalog.InitialNodeTool, Keys.I);
				AddToolButton(group, localizer.Get("Activity Final Node", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlFinalState), UmlToolCatalog.ActivityFinalNodeTool, Keys.C);
				// Flow final combines Shift with F because plain F is given to Fork further down
				// in this group.
				AddToolButton(group, localizer.Get("Flow Final", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlFlowFinal), UmlToolCatalog.FlowFinalTool, Keys.Shift|Keys.F);
				AddToolButton(group, localizer.Get("Activity", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivity), UmlToolCatalog.ActivityTool, Keys.A);
				AddToolButton(group, localizer.Get("Activity Parameter Node", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivityParameter), UmlToolCatalog.ActivityParameterNodeTool, Keys.P);
				AddToolButton(group, localizer.Get("Object", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlObjectInstance), UmlToolCatalog.InstanceSpecificationTool, Keys.O);
				AddToolButton(group, localizer.Get("Action", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlAction), UmlToolCatalog.ActionTool, Keys.N);
				// Call behavior action reuses the plain action icon, with V as its shortcut.
				AddToolButton(group, localizer.Get("Call Behavior Action", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlAction), UmlToolCatalog.CallBehaviorActionTool, Keys.V);
				AddToolButton(group, localizer.Get("Fork", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlFork), UmlToolCatalog.ForkTool, Keys.F);
				AddToolButton(group, localizer.Get("Join", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlJoin), UmlToolCatalog.JoinTool, Keys.J);
				AddToolButton(group, localizer.Get("Decision", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDecision), UmlToolCatalog.DecisionTool, Keys.D);
				AddToolButton(group, localizer.Get("Merge", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlMerge), UmlToolCatalog.MergeTool, Keys.M);
				AddToolButton(group, localizer.Get("Control Flow", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlTransition), UmlToolCatalog.ControlFlowTool, Keys.T);
				AddToolButton(group, localizer.Get("Object Flow", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlTransition), UmlToolCatalog.ObjectFlowTool, Keys.U);
				AddToolButton(group, localizer.Get("Pin", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPin), UmlToolCatalog.PinTool, Keys.W);
				// The input, output and value pins pass 0 (Keys.None), so only the generic Pin
				// tool above has a shortcut, W.
				AddToolButton(group, localizer.Get("Input Pin", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPin), UmlToolCatalog.InputPinTool, 0);
				AddToolButton(group, localizer.Get("Output Pin", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPin), UmlToolCatalog.OutputPinTool, 0);
				AddToolButton(group, localizer.Get("Value Pin", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPin), UmlToolCatalog.ValuePinTool, 0);
				AddToolButton(group, localizer.Get("Signal Receipt", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlSignalReceived), UmlToolCatalog.SignalReceiptTool, Keys.R);
				AddToolButton(group, localizer.Get("Signal Send", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlSignalSend), UmlToolCatalog.SignalSendingTool, Keys.E);
				// Accept time event action combines Shift with M because plain M is given to Merge
				// in this group.
				AddToolButton(group, localizer.Get("Accept Time Event Action", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlTimeEvent), UmlToolCatalog.AcceptTimeEventActionTool, Keys.Shift|Keys.M);
				AddToolButton(group, localizer.Get("Interruptible Activity Region", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlInterruptibleRegion), UmlToolCatalog.InterruptibleActivityRegionTool, Keys.G);
				AddToolButton(group, localizer.Get("Expansion Region", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlExpansionRegion), UmlToolCatalog.ExpansionRegionTool, Keys.X);
				AddToolButton(group, localizer.Get("Expansion Node", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlExpansionNode), UmlToolCatalog.ExpansionNodeTool, Keys.B);
				AddToolButton(group, localizer.Get("Exception Handler", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlExceptionHandler), UmlToolCatalog.ExceptionHandlerTool, Keys.H);
				// Conditional and loop nodes reuse the expansion region icon, so their labels are
				// what set them apart.
				AddToolButton(group, localizer.Get("Conditional Node", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlExpansionRegion), UmlToolCatalog.ConditionalNodeTool, Keys.Q);
				AddToolButton(group, localizer.Get("Loop Node", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlExpansionRegion), UmlToolCatalog.LoopNodeTool, Keys.L);
				// The label "Connector" here maps to EdgeConnectorTool with the entry point icon,
				// not to the structural ConnectorTool used in the parametric group.
				AddToolButton(group, localizer.Get("Connector", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlEntryPoint), UmlToolCatalog.EdgeConnectorTool, Keys.K);
				// The activity frame comes from SysMLToolCatalog, the only SysML tool in this
				// group, and passes 0 (Keys.None) for its shortcut.
				AddToolButton(group, localizer.Get("Frame", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), SysMLToolCatalog.ActFrameTool, 0);
			}
			return group;
		}

		/// <summary>
		/// Returns the SysML relationships group, which has no feature check and therefore always
		/// contains its three buttons.
		/// </summary>
		private ExpanderGroup GetSysMLRelationshipToolGroup()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
			// "SysMLRelationships" is both the group identifier and the title key, following the
			// same pairing as the diagram groups.
			ExpanderGroup group = new ExpanderGroup("SysMLRelationships") { Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "SysMLRelationships"), Style = ButtonListStyle.Large };
			// All three relationship buttons use the dependency icon and are told apart only by
			// label and shortcut.
			AddToolButton(group, localizer.Get("Conform", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), SysMLToolCatalog.ConformTool, Keys.C);
			AddToolButton(group, localizer.Get("Realization", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), SysMLToolCatalog.RealizationTool, Keys.R);
			// Refine uses F here because R is taken by Realization in this group, whereas the
			// requirement group gives Refine the R key.
			AddToolButton(group, localizer.Get("Refine", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), SysMLToolCatalog.RefineTool, Keys.F);
			// The relationships group is returned with exactly three buttons on every call.
			return group;
		}
	}
}
