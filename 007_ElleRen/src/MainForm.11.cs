/*
 * Builds the toolbox panels for several diagram types on the main form, with one method per type,
 * and each method returns a large-style ExpanderGroup. Every method follows the same steps. It
 * creates the group with a fixed identifier and a title looked up in the form's "Toolbox"
 * localization section. It gets a localizer bound to that same section. It then calls
 * AddToolButton once per tool, passing a localized label, an SVG icon read from resource bytes, a
 * tool from a tool catalog and a Keys value. The methods share no state with each other beyond the
 * form's LocalizedFormName and the singleton Localizer.
 */
using System.Windows.Forms;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Svg;

namespace ElleRen;

public partial class MainForm
{
  /// <summary>
  ///   Gets toolbox for <see cref="DiagramTypes.UmlDeployment" />.
  /// </summary>
  private ExpanderGroup GetUmlDeploymentDiagramToolGroup()
  {
    // Shortcuts to localized strings
    SpecializedLocalizer sl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

    // The first argument is a fixed identifier, while Title is looked up under the key
    // "UmlDeploymentDiagram", so the title follows the user's language but the identifier does
    // not. Here the localizer is created before the group; the other methods create it after.
    // Neither step uses the other's result, so the order can be swapped.
    var toolGroup = new ExpanderGroup("DeploymentDiagram")
    {
      Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "UmlDeploymentDiagram"),
      Style = ButtonListStyle.Large
    };
    // Node, Device and Execution Environment all draw the UmlNode icon, so the label and the tool
    // are what tell them apart. FromBytes is still called separately for each button, even when
    // the resource repeats.
    AddToolButton(toolGroup, sl.Get("Node", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlNode),
      UmlToolCatalog.NodeTool, Keys.N);
    AddToolButton(toolGroup, sl.Get("Artifact", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlArtifact),
      UmlToolCatalog.ArtifactTool, Keys.A);
    AddToolButton(toolGroup, sl.Get("Component", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlComponent),
      UmlToolCatalog.ComponentTool, Keys.C);
    // Deployment Specification reuses the Artifact icon. Its Keys value is P rather than its first
    // letter, because D is given to Dependency further down.
    AddToolButton(toolGroup, sl.Get("Deployment Specification", true),
      SvgIcon.FromBytes(Resources.Properties.Resources.UmlArtifact), UmlToolCatalog.DeploymentSpecificationTool,
      Keys.P);
    AddToolButton(toolGroup, sl.Get("Device", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlNode),
      UmlToolCatalog.DeviceTool, Keys.V);
    AddToolButton(toolGroup, sl.Get("Execution Environment", true),
      SvgIcon.FromBytes(Resources.Properties.Resources.UmlNode), UmlToolCatalog.ExecutionEnvironmentTool, Keys.X);
    // Communication Path is the only tool in this group drawn with the UmlUnspecifiedAssociation
    // icon.
    AddToolButton(toolGroup, sl.Get("Communication Path", true),
      SvgIcon.FromBytes(Resources.Properties.Resources.UmlUnspecifiedAssociation),
      UmlToolCatalog.CommunicationPathTool, Keys.O);
    AddToolButton(toolGroup, sl.Get("Dependency", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency),
      UmlToolCatalog.DependencyTool, Keys.D);
    AddToolButton(toolGroup, sl.Get("Generalization", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlGeneralization),
      UmlToolCatalog.GeneralizationTool, Keys.Z);
    // Deploy shares the UmlDependency icon with Dependency but maps to DeploymentTool. Its label
    // key "Deploy" differs from the catalog member name, so renaming one does not rename the
    // other.
    AddToolButton(toolGroup, sl.Get("Deploy", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency),
      UmlToolCatalog.DeploymentTool, Keys.Y);
    AddToolButton(toolGroup, sl.Get("Manifest", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlManifestation),
      UmlToolCatalog.ManifestationTool, Keys.M);
    AddToolButton(toolGroup, sl.Get("Realization", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlAccess),
      UmlToolCatalog.RealizationTool, Keys.R);
    AddToolButton(toolGroup, sl.Get("Interface", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlInterfaceLollipop),
      UmlToolCatalog.InterfaceTool, Keys.I);
    // Frame is passed Keys.None, the enum's no-key value, so it is the only tool in this group
    // without a letter. Its catalog member is FrameDepTool, not a general frame tool.
    AddToolButton(toolGroup, sl.Get("Frame", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame),
      UmlToolCatalog.FrameDepTool, Keys.None);
    return toolGroup;
  }

  /// <summary>
  ///   Gets toolbox for <see cref="DiagramTypes.Roadmap" />.
  /// </summary>
  private ExpanderGroup GetRoadmapDiagramToolGroup()
  {
    // Here the group identifier and the title key are both "RoadmapDiagram", unlike the fishbone
    // group further down, where they differ.
    var toolGroup = new ExpanderGroup("RoadmapDiagram")
    {
      Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "RoadmapDiagram"),
      Style = ButtonListStyle.Large
    };

    // Shortcuts to localized strings
    SpecializedLocalizer sl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
    // Roadmap and Partition both draw the RoadmapPartition icon and are distinguished only by
    // their labels and catalog tools.
    AddToolButton(toolGroup, sl.Get("Roadmap", true), SvgIcon.FromBytes(Resources.Properties.Resources.RoadmapPartition),
      RoadmapToolCatalog.RoadmapTool, Keys.R);
    AddToolButton(toolGroup, sl.Get("Partition", true),
      SvgIcon.FromBytes(Resources.Properties.Resources.RoadmapPartition), RoadmapToolCatalog.PartitionTool, Keys.P);
    AddToolButton(toolGroup, sl.Get("Label", true), SvgIcon.FromBytes(Resources.Properties.Resources.RoadmapLabel),
      RoadmapToolCatalog.LabelTool, Keys.L);
    AddToolButton(toolGroup, sl.Get("Milestone", true), SvgIcon.FromBytes(Resources.Properties.Resources.RoadmapMilestone),
      RoadmapToolCatalog.MilestoneTool, Keys.M);
    return toolGroup;
  }

  /// <summary>
  ///   Gets toolbox group for <see cref="DiagramTypes.Presentation" />.
  /// </summary>
  private ExpanderGroup GetPresentationToolGroup()
  {
    var toolGroup = new ExpanderGroup("Presentation")
    {
      Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "Presentation"),
      Style = ButtonListStyle.Large
    };

    // Shortcuts to localized strings
    SpecializedLocalizer sl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
    // This is the only tool in the presentation group. It draws the GenericRectangularElement icon
    // and takes its tool from PresentationToolCatalog.
    AddToolButton(toolGroup, sl.Get("Diagram View", true),
      SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), PresentationToolCatalog.DiagramViewTool, Keys.D);
    return toolGroup;
  }

  /// <summary>
  ///   Gets toolbox for <see cref="DiagramTypes.MindMap" />.
  /// </summary>
  private ExpanderGroup GetMindMapToolGroup()
  {
    var toolGroup = new ExpanderGroup("MindMap")
    {
      Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "MindMap"),
      Style = ButtonListStyle.Large
    };

    // Shortcuts to localized strings
    SpecializedLocalizer sl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
    // This is the single tool of the mind map group, labelled by the key "Mind Map Start" and
    // drawn with the Ellipse icon.
    AddToolButton(toolGroup, sl.Get("Mind Map Start", true),
      SvgIcon.FromBytes(Resources.Properties.Resources.Ellipse), MindMapToolCatalog.StartTool, Keys.M);
    return toolGroup;
  }

  /// <summary>
  ///   Gets toolbox for <see cref="DiagramTypes.Calculation" />.
  /// </summary>
  private ExpanderGroup GetCalculationDiagramToolGroup()
  {
    var toolGroup = new ExpanderGroup("CalculationDiagram")
    {
      Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "CalculationDiagram"),
      Style = ButtonListStyle.Large
    };

    // Shortcuts to localized strings
    SpecializedLocalizer sl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
    // The calls run in this sequence: Table and Connector first, then the general Function and AI
    // Processor tools, then the preset function tools, and Value last.
    AddToolButton(toolGroup, sl.Get("Table", true), SvgIcon.FromBytes(Resources.Properties.Resources.Table),
      CalculationToolCatalog.TableTool, Keys.T);
    AddToolButton(toolGroup, sl.Get("Connector", true), SvgIcon.FromBytes(Resources.Properties.Resources.Flow),
      CalculationToolCatalog.ConnectorTool, Keys.C);
    AddToolButton(toolGroup, sl.Get("Function", true), 
      SvgIcon.FromBytes(Resources.Properties.Resources.Hexagon), CalculationToolCatalog.FunctionTool, Keys.F);
    AddToolButton(toolGroup, sl.Get("AI Processor", true), 
      SvgIcon.FromBytes(Resources.Properties.Resources.RoundedRectangle), CalculationToolCatalog.AiProcessorTool, Keys.A);
    // Sum, Count A, Average, Max, Min and Pick Random all use the Hexagon icon, the same as the
    // general Function tool, so only their labels differ on screen. Their lookup keys include the
    // "(Function)" suffix, so the "Toolbox" section entries have to match those exact strings.
    AddToolButton(toolGroup, sl.Get("Sum (Function)", true), 
      SvgIcon.FromBytes(Resources.Properties.Resources.Hexagon), CalculationToolCatalog.SumFunctionTool, Keys.S);
    AddToolButton(toolGroup, sl.Get("Count A (Function)", true), 
      SvgIcon.FromBytes(Resources.Properties.Resources.Hexagon), CalculationToolCatalog.CountAFunctionTool, Keys.O);
    AddToolButton(toolGroup, sl.Get("Average (Function)", true), 
      SvgIcon.FromBytes(Resources.Properties.Resources.Hexagon), CalculationToolCatalog.AverageFunctionTool, Keys.G);
    AddToolButton(toolGroup, sl.Get("Max (Function)", true), 
      SvgIcon.FromBytes(Resources.Properties.Resources.Hexagon), CalculationToolCatalog.MaxFunctionTool, Keys.X);
    AddToolButton(toolGroup, sl.Get("Min (Function)", true), 
      SvgIcon.FromBytes(Resources.Properties.Resources.Hexagon), CalculationToolCatalog.MinFunctionTool, Keys.M);
    AddToolButton(toolGroup, sl.Get("Pick Random (Function)", true), 
      SvgIcon.FromBytes(Resources.Properties.Resources.Hexagon), CalculationToolCatalog.RandomFunctionTool, Keys.X);
    // Value is the one tool in this group drawn with the flowchart_process resource.
    AddToolButton(toolGroup, sl.Get("Value", true), 
      SvgIcon.FromBytes(Resources.Properties.Resources.flowchart_process), CalculationToolCatalog.ValueTool, Keys.V);
    return toolGroup;
  }

  /// <summary>
  ///   Gets toolbox for <see cref="DiagramTypes.Fishbone" />.
  /// </summary>
  private ExpanderGroup GetFishboneDiagramToolGroup()
  {
    // The title key "Fishbone" differs from the group identifier "FishboneDiagram", so the
    // localization entry and the identifier can be renamed independently.
    var toolGroup = new ExpanderGroup("FishboneDiagram")
    {
      Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "Fishbone"),
      Style = ButtonListStyle.Large
    };

    // Shortcuts to localized strings
    SpecializedLocalizer sl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
    // Effect uses the F key value rather than E, which goes to Edge below.
    AddToolButton(toolGroup, sl.Get("Effect", true), SvgIcon.FromBytes(Resources.Properties.Resources.Triangle),
      FishboneToolCatalog.EffectTool, Keys.F);
    AddToolButton(toolGroup, sl.Get("Option", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle),
      FishboneToolCatalog.OptionTool, Keys.O);
    AddToolButton(toolGroup, sl.Get("Edge", true), SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine),
      FishboneToolCatalog.EdgeTool, Keys.E);
    // Cause is drawn with the Text icon, whereas Effect, Option and Edge use the Triangle,
    // Rectangle and GenericDirectedLine resources.
    AddToolButton(toolGroup, sl.Get("Cause", true), SvgIcon.FromBytes(Resources.Properties.Resources.Text), FishboneToolCatalog.CauseTool, Keys.C);
    return toolGroup;
  }

  /// <summary>
  ///   Gets toolbox for <see cref="DiagramTypes.UserStoryMap" />.
  /// </summary>
  private ExpanderGroup GetUserStoryMapToolGroup()
  {
    var toolGroup = new ExpanderGroup("UserStoryMap")
    {
      Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "UserStoryMap"),
      Style = ButtonListStyle.Large
    };

    // Shortcuts to localized strings
    SpecializedLocalizer sl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
    // Each of the three user story map tools (story, epic and sprint) has its own dedicated icon
    // resource.
    AddToolButton(toolGroup, sl.Get("User Story", true), SvgIcon.FromBytes(Resources.Properties.Resources.UserStory),
      UserStoryMapToolCatalog.UserStoryTool, Keys.U);
    AddToolButton(toolGroup, sl.Get("Epic", true), SvgIcon.FromBytes(Resources.Properties.Resources.UserStoryEpic),
      UserStoryMapToolCatalog.EpicUserStoryTool, Keys.E);
    AddToolButton(toolGroup, sl.Get("Sprint", true), SvgIcon.FromBytes(Resources.Properties.Resources.UserStorySprint),
      UserStoryMapToolCatalog.SprintTool, Keys.S);
    return toolGroup;
  }

  /// <summary>
  ///   Gets toolbox for <see cref="DiagramTypes.Requirement" />.
  /// </summary>
  private ExpanderGroup GetRequirementDiagramToolGroup()
  {
    // The title key and the group identifier are both "RequirementDiagram".
    var toolGroup = new ExpanderGroup("RequirementDiagram")
    {
      Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "RequirementDiagram"),
      Style = ButtonListStyle.Large
    };

    // Shortcuts to localized strings
    SpecializedLocalizer sl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
    // Requirement, Model and Test Case all draw the UmlClass icon and take their tools from
    // RequirementToolCatalog.
    AddToolButton(toolGroup, sl.Get("Requirement", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass),
      RequirementToolCatalog.RequirementTool, Keys.R);
    AddToolButton(toolGroup, sl.Get("Model", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass),
      RequirementToolCatalog.ModelTool, Keys.M);
    AddToolButton(toolGroup, sl.Get("Test Case", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass),
      RequirementToolCatalog.TestCaseTool, Keys.T);
    // Composition and Realization come from UmlToolCatalog rather than RequirementToolCatalog, so
    // requirement diagrams refer to the same catalog members as the UML groups. Realization here
    // is the same member the deployment group uses, but it is shown with the UmlRealization icon
    // and the A key value.
    AddToolButton(toolGroup, sl.Get("Composition", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlComposition),
      UmlToolCatalog.CompositionTool, Keys.C);
    AddToolButton(toolGroup, sl.Get("Realization", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlRealization),
      UmlToolCatalog.RealizationTool, Keys.A);
    return toolGroup;
  }

  /// <summary>
  ///   Gets toolbox for <see cref="DiagramTypes.ScreenFlow" />.
  /// </summary>
  private ExpanderGroup GetScreenFlowDiagramToolGroup()
  {
    // Shortcuts to localized strings
    SpecializedLocalizer sl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

    // As in the deployment group, the localizer is obtained before the group is built; neither
    // step depends on the other.
    var toolGroup = new ExpanderGroup("ScreenFlowDiagram")
    {
      Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ScreenFlowDiagram"),
      Style = ButtonListStyle.Large
    };
    // Screen draws the UmlFrame resource, the same icon as the deployment group's Frame tool.
    AddToolButton(toolGroup, sl.Get("Screen", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame),
      ScreenFlowToolCatalog.ScreenTool, Keys.S);
    AddToolButton(toolGroup, sl.Get("Flow", true), SvgIcon.FromBytes(Resources.Properties.Resources.Flow),
      ScreenFlowToolCatalog.FlowTool, Keys.F);
    // Start Node and End Node draw the UML initial-state and final-state icons, and both take
    // their tools from ScreenFlowToolCatalog.
    AddToolButton(toolGroup, sl.Get("Start Node", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlInitialState),
      ScreenFlowToolCatalog.StartTool, Keys.S);
    // Decision reuses the UmlDecision icon with the D key value.
    AddToolButton(toolGroup, sl.Get("Decision", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDecision),
      ScreenFlowToolCatalog.DecisionTool, Keys.D);
    AddToolButton(toolGroup, sl.Get("End Node", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlFinalState),
      ScreenFlowToolCatalog.EndTool, Keys.E);
    return toolGroup;
  }
}
