/*
 * Builds four groups of drawing-tool buttons (chart, tutorial, IStar and DMN) for the form's
 * toolbox. Each builder follows the same steps: make a localizer for the form's "Toolbox" section,
 * create an ExpanderGroup with a fixed identifier, set its localized title and the small button
 * style, then register one button per tool via AddToolButton. Each button gets a localized label,
 * an SVG icon read from embedded resource bytes, a tool object from a catalog class and a
 * single-letter shortcut key. The builders share no state beyond the form's LocalizedFormName, so
 * they can be called in any order.
 */
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.AppTutorial;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Svg;

namespace ElleRen
{
    public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider, ITutorialTargetContext
    {
        #region ToolCatalog Population

        /// <summary>
        /// Returns a new chart group with eighteen buttons, one per tool in ChartToolCatalog, each
        /// with its own icon resource. Nothing is cached, so every call builds a new group and
        /// calls SvgIcon.FromBytes again for every button.
        /// </summary>
        private ExpanderGroup GetChartToolGroup()
        {
            // Binding the localizer to the form name and the "Toolbox" section lets each l_spl.Get
            // call below pass only the English key of the tool, such as "Pie Chart".
            SpecializedLocalizer l_spl = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");
            // The constructor argument "Chart" is the group's identifier and is not the text users
            // see; the displayed text is the localized Title set on the next line.
            ExpanderGroup l_toolGroup = new ExpanderGroup("Chart");
            // The title is looked up in the same form and "Toolbox" section as the button labels,
            // under the key "Chart".
            l_toolGroup.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "Chart");
            // All four groups use ButtonListStyle.Small, so their buttons share one list style in
            // the toolbox.
            l_toolGroup.Style = ButtonListStyle.Small;
            // Each call passes, in this order: the group, the localized label, the icon, the
            // catalog tool the button selects, and the shortcut letter. Keys are picked per group,
            // so a letter can repeat across groups; P is Pie Chart here and Picture in the
            // tutorial group.
            AddToolButton(l_toolGroup, l_spl.Get("Pie Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.PieChart), ChartToolCatalog.PieChartTool, Keys.P);
            AddToolButton(l_toolGroup, l_spl.Get("Donut Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.DonutChart), ChartToolCatalog.DonutChartTool, Keys.D);
            AddToolButton(l_toolGroup, l_spl.Get("Arrowed Cycle Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArrowedCircleChart), ChartToolCatalog.ArrowedCycleChartTool, Keys.W);
            AddToolButton(l_toolGroup, l_spl.Get("Arc Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.HalfArcChart), ChartToolCatalog.ArcChartTool, Keys.C);
            AddToolButton(l_toolGroup, l_spl.Get("Semicircle Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.HalfCircleChart), ChartToolCatalog.SemicircleChartTool, Keys.E);
            AddToolButton(l_toolGroup, l_spl.Get("Arc Bar Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArcBarChart), ChartToolCatalog.ArcBarChartTool, Keys.R);
            // The "Area Bar Chart" button uses the BarChart resource, while the plain "Bar Chart"
            // button below uses SingleBarChart, so a resource name does not always match the label
            // beside it.
            AddToolButton(l_toolGroup, l_spl.Get("Area Bar Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BarChart), ChartToolCatalog.AreaBarChartTool, Keys.R);
            AddToolButton(l_toolGroup, l_spl.Get("Area Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.AreaChart), ChartToolCatalog.AreaChartTool, Keys.A);
            AddToolButton(l_toolGroup, l_spl.Get("Funnel Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FunnelChart), ChartToolCatalog.FunnelChartTool, Keys.F);
            AddToolButton(l_toolGroup, l_spl.Get("Line Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.LineChart), ChartToolCatalog.LineChartTool, Keys.L);
            AddToolButton(l_toolGroup, l_spl.Get("Point Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.PointChart), ChartToolCatalog.PointChartTool, Keys.H);
            AddToolButton(l_toolGroup, l_spl.Get("Line Point Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.PointLineChart), ChartToolCatalog.LinePointChartTool, Keys.O);
            AddToolButton(l_toolGroup, l_spl.Get("Area Line Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.LineAreaChart), ChartToolCatalog.AreaLineChartTool, Keys.G);
            AddToolButton(l_toolGroup, l_spl.Get("Area Line Point Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.PointLineAreaChart), ChartToolCatalog.AreaLinePointChartTool, Keys.N);
            AddToolButton(l_toolGroup, l_spl.Get("Bar Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SingleBarChart), ChartToolCatalog.SingleBarChartTool, Keys.B);
            AddToolButton(l_toolGroup, l_spl.Get("Table Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.TableChart), ChartToolCatalog.TableChartTool, Keys.T);
            AddToolButton(l_toolGroup, l_spl.Get("Spider Chart"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SpiderChart), ChartToolCatalog.SpiderChartTool, Keys.S);
            // When a letter is taken within the group, the next free letter of the name is used,
            // as with M from "Tree Map" and H from "Point Chart".
            AddToolButton(l_toolGroup, l_spl.Get("Tree Map"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.TreeMapChart), ChartToolCatalog.TreeMapChartTool, Keys.M);
            return l_toolGroup;
        }

        /// <summary>
        /// Returns a new tutorial group of twelve buttons. Within this group each of the twelve
        /// shortcut letters is distinct.
        /// </summary>
        private ExpanderGroup GetTutorialToolGroup()
        {
            SpecializedLocalizer l_spl = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");
            ExpanderGroup l_toolGroup = new ExpanderGroup("Tutorial");
            l_toolGroup.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "Tutorial");
            l_toolGroup.Style = ButtonListStyle.Small;
            // Most tools here come from TutorialToolCatalog; the second button takes its tool from
            // InfographicToolCatalog.
            AddToolButton(l_toolGroup, l_spl.Get("Picture"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Image1), TutorialToolCatalog.PictureTool, Keys.P);
            // The Step button reuses InfographicToolCatalog.StepTool and the InfographicStep icon
            // instead of a tutorial-specific tool.
            AddToolButton(l_toolGroup, l_spl.Get("Step"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.InfographicStep), InfographicToolCatalog.StepTool, Keys.S);
            AddToolButton(l_toolGroup, l_spl.Get("Label"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), TutorialToolCatalog.LabelTool, Keys.L);
            AddToolButton(l_toolGroup, l_spl.Get("Ribbon Connector"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Connector), TutorialToolCatalog.RibbonConnectorTool, Keys.R);
            AddToolButton(l_toolGroup, l_spl.Get("Connected Label"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Explanation), TutorialToolCatalog.ConnectedLabelTool, Keys.O);
            AddToolButton(l_toolGroup, l_spl.Get("Selection"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.TutorialSelection), TutorialToolCatalog.SelectionTool, Keys.E);
            // The Cursor button shows the general Selection icon, while the Selection button above
            // uses the TutorialSelection resource; the two are separate tools despite the similar
            // icons.
            AddToolButton(l_toolGroup, l_spl.Get("Cursor"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Selection), TutorialToolCatalog.CursorTool, Keys.C);
            AddToolButton(l_toolGroup, l_spl.Get("Key"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ShortcutKey), TutorialToolCatalog.KeyTool, Keys.K);
            AddToolButton(l_toolGroup, l_spl.Get("Hand"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Hand2), TutorialToolCatalog.HandTool, Keys.H);
            // Stylus takes Y because S is already used by Step in this group.
            AddToolButton(l_toolGroup, l_spl.Get("Stylus"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.TutorialStylus), TutorialToolCatalog.StylusTool, Keys.Y);
            AddToolButton(l_toolGroup, l_spl.Get("Wait"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.TutorialHourglass), TutorialToolCatalog.WaitTool, Keys.W);
            AddToolButton(l_toolGroup, l_spl.Get("Tag"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.TutorialTag), TutorialToolCatalog.TagTool, Keys.T);
            return l_toolGroup;
        }

        /// <summary>
        /// Returns a new IStar group of fifteen buttons, every tool taken from IStarToolCatalog,
        /// with fifteen distinct shortcut letters within the group.
        /// </summary>
        private ExpanderGroup GetIStarToolGroup()
        {
            SpecializedLocalizer l_spl = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");
            ExpanderGroup l_toolGroup = new ExpanderGroup("IStar");
            l_toolGroup.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "IStar");
            l_toolGroup.Style = ButtonListStyle.Small;
            // The group's identifier "IStar" is also the key used for its localized title, unlike
            // the DMN group below.
            AddToolButton(l_toolGroup, l_spl.Get("Actor Boundary"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.IStarActorBoundary), IStarToolCatalog.ActorBoundaryTool, Keys.B);
            AddToolButton(l_toolGroup, l_spl.Get("Actor"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.IStarActor), IStarToolCatalog.ActorTool, Keys.A);
            AddToolButton(l_toolGroup, l_spl.Get("Agent"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.IStarAgent), IStarToolCatalog.AgentTool, Keys.E);
            AddToolButton(l_toolGroup, l_spl.Get("Goal"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.IStarGoal), IStarToolCatalog.GoalTool, Keys.G);
            AddToolButton(l_toolGroup, l_spl.Get("Quality"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.IStarQuality), IStarToolCatalog.QualityTool, Keys.Q);
            AddToolButton(l_toolGroup, l_spl.Get("Role"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.IStarRole), IStarToolCatalog.RoleTool, Keys.R);
            // Resource reuses the generic rectangular icon, which also appears on the DMN Decision
            // buttons and the tutorial Label button.
            AddToolButton(l_toolGroup, l_spl.Get("Resource"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), IStarToolCatalog.ResourceTool, Keys.S);
            AddToolButton(l_toolGroup, l_spl.Get("Task"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.IStarTask), IStarToolCatalog.TaskTool, Keys.T);
            // Association and Contribution Link share the GenericDirectedLine icon, and Dependency
            // and Qualification share GenericLine, so the labels are what tell these link tools
            // apart.
            AddToolButton(l_toolGroup, l_spl.Get("Association"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericDirectedLine), IStarToolCatalog.AssociationTool, Keys.O);
            AddToolButton(l_toolGroup, l_spl.Get("Contribution Link"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericDirectedLine), IStarToolCatalog.ContributionLinkTool, Keys.C);
            AddToolButton(l_toolGroup, l_spl.Get("Dependency"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericLine), IStarToolCatalog.DependencyTool, Keys.D);
            AddToolButton(l_toolGroup, l_spl.Get("Needed By"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.IStarNeededBy), IStarToolCatalog.NeededByTool, Keys.N);
            AddToolButton(l_toolGroup, l_spl.Get("Qualification"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericLine), IStarToolCatalog.QualificationTool, Keys.U);
            AddToolButton(l_toolGroup, l_spl.Get("Refinement And"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.IStarRefinementAnd), IStarToolCatalog.RefinementAndTool, Keys.F);
            AddToolButton(l_toolGroup, l_spl.Get("Refinement Or"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.IStarRefinementOr), IStarToolCatalog.RefinementOrTool, Keys.I);
            return l_toolGroup;
        }

        /// <summary>
        /// Returns a new DMN group of eleven buttons with eleven distinct shortcut letters. The
        /// first eight tools come from DmnToolCatalog and the last three from BpmnToolCatalog.
        /// </summary>
        private ExpanderGroup GetDmnToolGroup()
        {
            SpecializedLocalizer l_spl = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");
            ExpanderGroup l_toolGroup = new ExpanderGroup("Dmn");
            // The group identifier is "Dmn" but the title is looked up under the key "DmnDiagram",
            // so renaming one does not change the other.
            l_toolGroup.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "DmnDiagram");
            l_toolGroup.Style = ButtonListStyle.Small;
            // Decision and Decision Service share the GenericRectangularElement icon; Input Data
            // and Knowledge Source borrow flowchart icons.
            AddToolButton(l_toolGroup, l_spl.Get("Decision"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), DmnToolCatalog.DecisionTool, Keys.D);
            AddToolButton(l_toolGroup, l_spl.Get("Business Knowledge Model"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BusinessKnowledgeModel), DmnToolCatalog.BusinessKnowledgeModelTool, Keys.B);
            AddToolButton(l_toolGroup, l_spl.Get("Input Data"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartStartEndSymbol), DmnToolCatalog.InputDataTool, Keys.I);
            AddToolButton(l_toolGroup, l_spl.Get("Knowledge Source"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartDocument), DmnToolCatalog.KnowledgeSourceTool, Keys.K);
            AddToolButton(l_toolGroup, l_spl.Get("Decision Service"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), DmnToolCatalog.DecisionServiceTool, Keys.S);
            AddToolButton(l_toolGroup, l_spl.Get("Information Requirement"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Flow), DmnToolCatalog.InformationRequirementTool, Keys.N);
            AddToolButton(l_toolGroup, l_spl.Get("Knowledge Requirement"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlDependency), DmnToolCatalog.KnowledgeRequirementTool, Keys.W);
            AddToolButton(l_toolGroup, l_spl.Get("Authority Requirement"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.AuthorityRequirement), DmnToolCatalog.AuthorityRequirementTool, Keys.R);
            // Group, Text Annotation and Association call BPMN catalog tools with BPMN or generic
            // icons, so any change to those BPMN tools also changes what these DMN buttons create.
            AddToolButton(l_toolGroup, l_spl.Get("Group"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnGroup), BpmnToolCatalog.GroupTool, Keys.G);
            AddToolButton(l_toolGroup, l_spl.Get("Text Annotation"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnTextAnnotation), BpmnToolCatalog.TextAnnotationTool, Keys.T);
            AddToolButton(l_toolGroup, l_spl.Get("Association"), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericLine), BpmnToolCatalog.AssociationTool, Keys.A);
            // The group is returned fully populated; the caller adds no further buttons to it in
            // the code shown.
            return l_toolGroup;
        }

        #endregion
    }
}
