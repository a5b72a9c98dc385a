/*
 * Builds the toolbox groups that the main form offers for several diagram kinds: BPMN
 * choreography, JSD entity structure and network, hierarchical task analysis, finite state
 * machine, time estimation, infographics and infographic paths. Each method creates an
 * ExpanderGroup with a fixed identifier, looks up its title in the "Toolbox" section of the form's
 * localization, and sets the group to image-style buttons. It then calls AddToolButton once per
 * tool, passing a localized label, an SVG icon decoded from resource bytes, a tool object taken
 * from a static catalog, and a Keys value. Apart from the shared LocalizedFormName and the
 * Localizer.Instance singleton, the methods share no state, so they can be called in any order,
 * and each returns a new group to its caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ElleRen
{
    public partial class MainForm : GarreTix.Controls.Base.EnhancedRibbonForm,
                            ElleRen.Core.IMainForm,
                            ElleRen.Core.CommandProcessing.IApplicationCommandProcessorProvider,
                            ElleRen.AppTutorial.ITutorialTargetContext
    {
        /// <summary>
        /// Builds the BPMN choreography group with twelve buttons, but only when the Bpmn2 feature
        /// is available. Otherwise the group is still created, titled and styled, and comes back
        /// with no buttons rather than as null. A caller therefore always gets a usable group and
        /// has to check its contents if it must hide empty groups.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetBpmnChoreographyDiagramToolGroup()
        {
            // The constructor string is the group's fixed identifier. It is separate from the
            // displayed title set below, which comes from the localizer and can differ by
            // language.
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group =
                new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("BpmnChoreographyDiagram");
            // The title is looked up by form name, the "Toolbox" section and a key. Here the key
            // matches the group identifier; in the JSD groups below, the two differ.
            group.Title =
                GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "BpmnChoreographyDiagram");
            // With image-style buttons, every tool below comes with an SvgIcon, so each
            // AddToolButton call has something to draw.
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.Images;
            // The specialized localizer is bound to the same form name and "Toolbox" section used
            // for the title. Each button label then needs only its text plus the flag passed to
            // Get.
            GarreTix.Localization.SpecializedLocalizer loc =
                GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // Feature gate for all twelve BPMN buttons. When ApplicationInfo reports Bpmn2 as
            // unavailable, control skips straight to the return with an empty group.
            if (ElleRen.Core.ApplicationInfo.IsAvailableFeature(ElleRen.Core.ApplicationFeature.Bpmn2))
            {
                // The Choreography Task, Choreography Sub-Process and Call Choreography buttons
                // all use the BpmnTask icon. The label and the catalog tool are the only things
                // that tell them apart in the group.
                AddToolButton(group,
                    loc.Get("Choreography Task", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnTask),
                    ElleRen.Core.Diagramming.Tools.Catalogs.BpmnToolCatalog.ChoreographyTaskTool,
                    Keys.C);
                AddToolButton(group,
                    loc.Get("Choreography Sub-Process", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnTask),
                    ElleRen.Core.Diagramming.Tools.Catalogs.BpmnToolCatalog.ChoreographySubProcessTool,
                    Keys.S);
                AddToolButton(group,
                    loc.Get("Call Choreography", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnTask),
                    ElleRen.Core.Diagramming.Tools.Catalogs.BpmnToolCatalog.CallChoreographyTool,
                    Keys.L);
                // The gateway and message tools each get their own BPMN icon, unlike the three
                // choreography activities above.
                AddToolButton(group,
                    loc.Get("Gateway", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnGateway),
                    ElleRen.Core.Diagramming.Tools.Catalogs.BpmnToolCatalog.GatewayTool,
                    Keys.G);
                AddToolButton(group,
                    loc.Get("Message", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnMessage),
                    ElleRen.Core.Diagramming.Tools.Catalogs.BpmnToolCatalog.MessageTool,
                    Keys.M);
                // Message Connector reuses the UML unspecified-association icon rather than a BPMN
                // resource. It sits next to Message Flow, which has its own BpmnMessageFlow icon,
                // and both are passed Keys.F.
                AddToolButton(group,
                    loc.Get("Message Connector", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlUnspecifiedAssociation),
                    ElleRen.Core.Diagramming.Tools.Catalogs.BpmnToolCatalog.MessageConnectorTool,
                    Keys.F);
                AddToolButton(group,
                    loc.Get("Message Flow", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnMessageFlow),
                    ElleRen.Core.Diagramming.Tools.Catalogs.BpmnToolCatalog.MessageFlowTool,
                    Keys.F);
                // Sequence, default and conditional flow each map to a separate BpmnToolCatalog
                // tool and a separate flow icon.
                AddToolButton(group,
                    loc.Get("Sequence Flow", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnSequenceFlow),
                    ElleRen.Core.Diagramming.Tools.Catalogs.BpmnToolCatalog.SequenceFlowTool,
                    Keys.Q);
                AddToolButton(group,
                    loc.Get("Default Flow", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnDefaultFlow),
                    ElleRen.Core.Diagramming.Tools.Catalogs.BpmnToolCatalog.DefaultFlowTool,
                    Keys.D);
                AddToolButton(group,
                    loc.Get("Conditional Flow", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnConditionlFlow),
                    ElleRen.Core.Diagramming.Tools.Catalogs.BpmnToolCatalog.ConditionalFlowTool,
                    Keys.W);
                // Participant and Text Annotation are shape tools. Association, below, uses the
                // plain GenericLine icon shared with the JSD Connection Start button.
                AddToolButton(group,
                    loc.Get("Participant", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnParticipant),
                    ElleRen.Core.Diagramming.Tools.Catalogs.BpmnToolCatalog.ParticipantTool,
                    Keys.P);
                AddToolButton(group,
                    loc.Get("Text Annotation", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnTextAnnotation),
                    ElleRen.Core.Diagramming.Tools.Catalogs.BpmnToolCatalog.TextAnnotationTool,
                    Keys.X);
                AddToolButton(group,
                    loc.Get("Association", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericLine),
                    ElleRen.Core.Diagramming.Tools.Catalogs.BpmnToolCatalog.AssociationTool,
                    Keys.Y);
            }
            // Reached on both branches of the feature check, so the group is either full or empty,
            // never partly filled.
            return group;
        }

        /// <summary>
        /// Builds the JSD entity structure group with five JsdToolCatalog tools. Its identifier is
        /// "JsdEntityStructureDiagram" while its title key is "EntityStructureDiagram", so renaming
        /// one does not change the other. No feature check applies here; the buttons are always
        /// added.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetJsdEntityStructureDiagram()
        {
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group =
                new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("JsdEntityStructureDiagram");
            group.Title =
                GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "EntityStructureDiagram");
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.Images;
            GarreTix.Localization.SpecializedLocalizer loc =
                GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // The connector reuses the UML unspecified-association icon, the same one as the BPMN
            // Message Connector and the HTA Plan buttons.
            AddToolButton(group,
                loc.Get("Connector", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlUnspecifiedAssociation),
                ElleRen.Core.Diagramming.Tools.Catalogs.JsdToolCatalog.ConnectorTool,
                Keys.C);
            // The entity and the three action variants below all use GenericRectangularElement.
            // Their label text and their catalog tool are what separate them.
            AddToolButton(group,
                loc.Get("Entity", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),
                ElleRen.Core.Diagramming.Tools.Catalogs.JsdToolCatalog.JsdEntityTool,
                Keys.E);
            // The sequence, selection and iteration actions are three distinct catalog tools. They
            // are not one tool with a mode, so each needs its own button.
            AddToolButton(group,
                loc.Get("Action (Sequence)", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),
                ElleRen.Core.Diagramming.Tools.Catalogs.JsdToolCatalog.SequenceActionTool,
                Keys.A);
            AddToolButton(group,
                loc.Get("Action (Selection)", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),
                ElleRen.Core.Diagramming.Tools.Catalogs.JsdToolCatalog.SelectionActionTool,
                Keys.S);
            AddToolButton(group,
                loc.Get("Action (Iteration)", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),
                ElleRen.Core.Diagramming.Tools.Catalogs.JsdToolCatalog.IterationActionTool,
                Keys.I);
            // The group holds exactly the five buttons added above.
            return group;
        }

        /// <summary>
        /// Builds the JSD network group with six tools from the same JsdToolCatalog as the
        /// entity-structure group. Its identifier "JsdNetworkDiagram" again differs from its title
        /// key "NetworkDiagram".
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetJsdNetworkDiagram()
        {
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group =
                new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("JsdNetworkDiagram");
            group.Title =
                GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "NetworkDiagram");
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.Images;
            GarreTix.Localization.SpecializedLocalizer loc =
                GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // The connection start uses the undirected GenericLine icon and the connection end
            // uses GenericDirectedLine, so the two connection tools look different.
            AddToolButton(group,
                loc.Get("Connection Start", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericLine),
                ElleRen.Core.Diagramming.Tools.Catalogs.JsdToolCatalog.ConnectionStartTool,
                Keys.S);
            AddToolButton(group,
                loc.Get("Connection End", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericDirectedLine),
                ElleRen.Core.Diagramming.Tools.Catalogs.JsdToolCatalog.ConnectionEndTool,
                Keys.E);
            // The Process button uses the generic rectangle, while State Vector below has its own
            // JSD icon.
            AddToolButton(group,
                loc.Get("Process", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),
                ElleRen.Core.Diagramming.Tools.Catalogs.JsdToolCatalog.ProcessTool,
                Keys.P);
            AddToolButton(group,
                loc.Get("State Vector", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.JsdStateVector),
                ElleRen.Core.Diagramming.Tools.Catalogs.JsdToolCatalog.StateVectorTool,
                Keys.V);
            // Data Stream and Controlled Data Stream share the JsdDataStream icon and differ only
            // by label, tool and key.
            AddToolButton(group,
                loc.Get("Data Stream", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.JsdDataStream),
                ElleRen.Core.Diagramming.Tools.Catalogs.JsdToolCatalog.DataStreamTool,
                Keys.D);
            AddToolButton(group,
                loc.Get("Controlled Data Stream", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.JsdDataStream),
                ElleRen.Core.Diagramming.Tools.Catalogs.JsdToolCatalog.ControlledDataStreamTool,
                Keys.C);
            // The group holds six buttons with no conditional path.
            return group;
        }

        /// <summary>
        /// Builds the hierarchical task analysis group from the two HtaToolCatalog tools. The
        /// identifier and the title key are both "HierarchicalTaskAnalysisDiagram".
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetHierarchicalTaskAnalysisDiagram()
        {
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group =
                new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("HierarchicalTaskAnalysisDiagram");
            group.Title =
                GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "HierarchicalTaskAnalysisDiagram");
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.Images;
            GarreTix.Localization.SpecializedLocalizer loc =
                GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            AddToolButton(group,
                loc.Get("Task", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),
                ElleRen.Core.Diagramming.Tools.Catalogs.HtaToolCatalog.TaskTool,
                Keys.T);
            // Plan is drawn with the association icon, the same one used by the connector tools in
            // other groups.
            AddToolButton(group,
                loc.Get("Plan", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlUnspecifiedAssociation),
                ElleRen.Core.Diagramming.Tools.Catalogs.HtaToolCatalog.PlanTool,
                Keys.P);
            return group;
        }

        /// <summary>
        /// Builds the finite state machine group with a state tool and a transition tool. Here the
        /// specialized localizer is fetched before the group is created. Neither step depends on
        /// the other, so that order has no effect on the result.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetFiniteStateMachineToolGroup()
        {
            GarreTix.Localization.SpecializedLocalizer loc =
                GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group =
                new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("FiniteStateMachine");
            group.Title =
                GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "FiniteStateMachine");
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.Images;
            AddToolButton(group,
                loc.Get("State", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FsmState),
                ElleRen.Core.Diagramming.Tools.Catalogs.FiniteStateMachineToolCatalog.StateTool,
                Keys.S);
            // Transition reuses GenericDirectedLine, the same icon as the JSD Connection End
            // button.
            AddToolButton(group,
                loc.Get("Transition", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericDirectedLine),
                ElleRen.Core.Diagramming.Tools.Catalogs.FiniteStateMachineToolCatalog.TransitionTool,
                Keys.T);
            return group;
        }

        /// <summary>
        /// Builds the time estimation group with eight TimeEstimationToolCatalog tools. Seven of
        /// them are task kinds whose labels state a duration bound, and one is a task-type tool.
        /// The duration in each label is display text only; which task is created depends on the
        /// catalog tool passed alongside it.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetTimeEstimationDiagramToolGroup()
        {
            GarreTix.Localization.SpecializedLocalizer loc =
                GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group =
                new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("TimeEstimationDiagram");
            group.Title =
                GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "TimeEstimationDiagram");
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.Images;
            // The duration buttons run from the shortest bound to the longest: under an hour,
            // under 8 hours, under 3 days, under 5 days, under a month, under a year, and over a
            // year.
            AddToolButton(group,
                loc.Get("Brief Task (<1h)", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BriefTask),
                ElleRen.Core.Diagramming.Tools.Catalogs.TimeEstimationToolCatalog.BriefTaskTool,
                Keys.B);
            // Daily Task has no dedicated icon and uses the generic rectangle, unlike its
            // neighbours, which each have their own resource.
            AddToolButton(group,
                loc.Get("Daily Task (<8h)", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),
                ElleRen.Core.Diagramming.Tools.Catalogs.TimeEstimationToolCatalog.DailyTaskTool,
                Keys.D);
            AddToolButton(group,
                loc.Get("Short Term Task (<3d)", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ShortTask),
                ElleRen.Core.Diagramming.Tools.Catalogs.TimeEstimationToolCatalog.ShortTermTaskTool,
                Keys.S);
            AddToolButton(group,
                loc.Get("Mid Term Task  (<5d)", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.MidTermTask),
                ElleRen.Core.Diagramming.Tools.Catalogs.TimeEstimationToolCatalog.MidTermTaskTool,
                Keys.M);
            // Extended Task is passed Keys.X and Milestone Task below is passed Keys.I; neither
            // key matches the first letter of the label.
            AddToolButton(group,
                loc.Get("Extended Task  (<1m)", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ExtendedTask),
                ElleRen.Core.Diagramming.Tools.Catalogs.TimeEstimationToolCatalog.ExtendedTaskTool,
                Keys.X);
            AddToolButton(group,
                loc.Get("Long Term Task  (<1y)", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.LongTermTask),
                ElleRen.Core.Diagramming.Tools.Catalogs.TimeEstimationToolCatalog.LongTermTaskTool,
                Keys.L);
            AddToolButton(group,
                loc.Get("Milestone Task (>1y)", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.MilestoneTask),
                ElleRen.Core.Diagramming.Tools.Catalogs.TimeEstimationToolCatalog.MilestoneTaskTool,
                Keys.I);
            // Task Type is not a duration bucket. It uses the RoundedRectangle icon to set it
            // apart from the task buttons above it.
            AddToolButton(group,
                loc.Get("Task Type", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.RoundedRectangle),
                ElleRen.Core.Diagramming.Tools.Catalogs.TimeEstimationToolCatalog.TaskTypeTool,
                Keys.Y);
            // Returns the group with all eight buttons.
            return group;
        }

        /// <summary>
        /// Builds the infographic group with fourteen buttons. Picture, Tag, Label, Ribbon
        /// Connector and Connected Label come from TutorialToolCatalog, and the other nine come
        /// from InfographicToolCatalog. The group identifier and the title key are both
        /// "Infographic".
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetInfographicToolGroup()
        {
            GarreTix.Localization.SpecializedLocalizer loc =
                GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group =
                new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("Infographic");
            group.Title =
                GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "Infographic");
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.Images;
            // The Picture button uses the Image1 resource as its icon.
            AddToolButton(group,
                loc.Get("Picture", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Image1),
                ElleRen.Core.Diagramming.Tools.Catalogs.TutorialToolCatalog.PictureTool,
                Keys.P);
            AddToolButton(group,
                loc.Get("Tag", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.TutorialTag),
                ElleRen.Core.Diagramming.Tools.Catalogs.TutorialToolCatalog.TagTool,
                Keys.T);
            // Label uses the generic rectangle, and Ribbon Connector below uses the Connector
            // icon.
            AddToolButton(group,
                loc.Get("Label", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement),
                ElleRen.Core.Diagramming.Tools.Catalogs.TutorialToolCatalog.LabelTool,
                Keys.L);
            AddToolButton(group,
                loc.Get("Ribbon Connector", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Connector),
                ElleRen.Core.Diagramming.Tools.Catalogs.TutorialToolCatalog.RibbonConnectorTool,
                Keys.R);
            // Callout, Step, Progress Bar and Pin each have a dedicated icon resource.
            AddToolButton(group,
                loc.Get("Callout", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Callout),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.CalloutTool,
                Keys.C);
            AddToolButton(group,
                loc.Get("Step", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.InfographicStep),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.StepTool,
                Keys.S);
            AddToolButton(group,
                loc.Get("Progress Bar", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.InfographicProgressBar),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.ProgressBarTool,
                Keys.B);
            AddToolButton(group,
                loc.Get("Pin", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.InfographicPin),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.PinTool,
                Keys.P);
            // Connected Label is placed among the infographic tools but is taken from
            // TutorialToolCatalog, like the first four buttons.
            AddToolButton(group,
                loc.Get("Connected Label", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Explanation),
                ElleRen.Core.Diagramming.Tools.Catalogs.TutorialToolCatalog.ConnectedLabelTool,
                Keys.O);
            // List Path uses the List icon, which the paths group below also uses for its Hexagons
            // and Sinusoide buttons.
            AddToolButton(group,
                loc.Get("List Path", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.List),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.ListPathTool,
                Keys.L);
            AddToolButton(group,
                loc.Get("Arrow Path", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.RightArrow),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.ArrowPathTool,
                Keys.A);
            // Arrow Cycle is passed Keys.W, Duration Stopwatch Keys.D and Clock Keys.H.
            AddToolButton(group,
                loc.Get("Arrow Cycle", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArrowCycle),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.ArrowCycleTool,
                Keys.W);
            AddToolButton(group,
                loc.Get("Duration Stopwatch", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Stopwatch),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.DurationStopwatchTool,
                Keys.D);
            AddToolButton(group,
                loc.Get("Clock", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Clock),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.ClockTool,
                Keys.H);
            // Returns all fourteen buttons; no feature check applies to this group.
            return group;
        }

        /// <summary>
        /// Builds the infographic paths group with thirteen list-path tools from
        /// InfographicToolCatalog. Every button here is passed Keys.None, unlike every other group
        /// in this file, where each button gets a letter key.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetInfographicPathsToolGroup()
        {
            GarreTix.Localization.SpecializedLocalizer loc =
                GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group =
                new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("InfographicPaths");
            group.Title =
                GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "InfographicPaths");
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.Images;
            // Ring of Circles and Ring of Hexagons share the CircleList icon and are told apart by
            // label and tool.
            AddToolButton(group,
                loc.Get("Ring of Circles", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.CircleList),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.RingOfCirclesTool,
                Keys.None);
            AddToolButton(group,
                loc.Get("Ring of Hexagons", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.CircleList),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.RingOfHexagonsTool,
                Keys.None);
            // Arrowed Rectangle List uses VerticalArrowList. The vertical and horizontal sequence
            // lists below each have their own matching icon.
            AddToolButton(group,
                loc.Get("Arrowed Rectangle List", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.VerticalArrowList),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.ArrowedRectangleListTool,
                Keys.None);
            AddToolButton(group,
                loc.Get("Vertical Sequence List", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.VerticalSequenceList),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.VerticalSequenceListPathTool,
                Keys.None);
            AddToolButton(group,
                loc.Get("Horizontal Sequence List", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.HorizontalSequenceList),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.HorizontalSequenceListPathTool,
                Keys.None);
            // The elliptic, rectangular and star lists use the plain shape icons Ellipse,
            // Rectangle and Star rather than list-specific resources.
            AddToolButton(group,
                loc.Get("Elliptic List", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Ellipse),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.EllipticListPathTool,
                Keys.None);
            AddToolButton(group,
                loc.Get("Rectangular List", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Rectangle),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.RectangularListPathTool,
                Keys.None);
            AddToolButton(group,
                loc.Get("Star List", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Star),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.StarListPathTool,
                Keys.None);
            // Zig Zag and Rounded Zig Zag have separate icons and separate tools.
            AddToolButton(group,
                loc.Get("Zig Zag List", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ZigZag),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.ZigZagListPathTool,
                Keys.None);
            AddToolButton(group,
                loc.Get("Rounded Zig Zag List", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.RoundedZigZag),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.RoundedZigZagListPathTool,
                Keys.None);
            // Rectangular Spiral has its own icon resource.
            AddToolButton(group,
                loc.Get("Rectangular Spiral", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.RectangularSpiral),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.RectangularSpiralPathTool,
                Keys.None);
            // Hexagons and Sinusoide List both fall back to the generic List icon.
            AddToolButton(group,
                loc.Get("Hexagons", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.List),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.HexagonsListPathTool,
                Keys.None);
            AddToolButton(group,
                loc.Get("Sinusoide List", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.List),
                ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.SinusoidListPathTool,
                Keys.None);
            // Returns the thirteen path buttons. None of them is passed a letter key.
            return group;
        }
    }
}
