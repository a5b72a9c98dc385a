/*
 * Builds the toolbox groups for several diagram kinds: SysML activity, SysML relationships, UML
 * deployment, roadmap, user story map, requirement and user interface. Each builder creates an
 * ExpanderGroup under a fixed identifier, gives it a localized title and the List button style,
 * and fills it by calling AddToolButton once per tool. Each AddToolButton call takes the group, a
 * caption localized through a "Toolbox"-scoped SpecializedLocalizer, an image from Resources, a
 * tool from one of the Catalogs, and a shortcut key. Buttons are added in source order. Only the
 * SysML activity group is gated by a feature check, so it can come back empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ElleRen.Core.Diagramming;
using GarreTix.Localization;
using ElleRen.Core.Diagramming.Tools;
using GarreTix;
using ElleRen.Core.Uml.Behavior;
using ElleRen.Core.Uml.Structure;
using ElleRen.Core.Uml.Classes;
using ElleRen.Core.Uml.Classes.Kernel;
using GarreTix.Controls;
using System.Drawing.Printing;
using ElleRen.Properties;
using System.Diagnostics;
using ElleRen.Core;
using ElleRen.Core.Services;
using ElleRen.Dialogs;
using ElleRen.Core.Diagramming.Rendering;
using ElleRen.Core.Xmi;
using ElleRen.Core.Diagramming.Tools.OperationPrompts;
using ElleRen.Core.Configuration;
using GarreTix.Configuration;
using ElleRen.GettingStarted;
using ElleRen.Configuration;
using System.Management;
using SharpSvn;
using ElleRen.Core.Uml;
using ElleRen.Core.Uml.UseCases;
using ElleRen.Controls;
using GarreTix.Controls.Base;
using ElleRen.Core.Uml.Classes.Metamodeling;
using ElleRen.Core.Diagramming.Layout;
using ElleRen.Core.CommandProcessing;
using WeifenLuo.WinFormsUI.ThemeVS2013;
using ElleRen.Core.License;
using ElleRen.Core.Collaboration;
using GarreTix.Controls.ExpanderToolbar;

namespace ElleRen
{
    public partial class MainForm
    {
        /// <summary>
        /// Builds the SysML activity group. The group, its title and its style are set up
        /// unconditionally, while the buttons are added only inside the feature check. The caller
        /// therefore always receives a non-null group, which may hold no buttons at all.
        /// </summary>
        private ExpanderGroup GetSysMLActivityDiagramToolGroup()
        {
            // The specialized localizer is bound to this form's "Toolbox" section, so each
            // localizer.Get call below resolves a caption from its English key in that section.
            // The group title instead uses the full three-argument Localizer.Instance lookup.
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            // The constructor argument is the group's identifier and is kept separate from the
            // localized Title assigned next. Here the identifier and the title key happen to be
            // the same string.
            ExpanderGroup group = new ExpanderGroup("SysMLActivityDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "SysMLActivityDiagram");
            group.Style = ButtonListStyle.List;

            // When ApplicationFeature.SysmlActivityTools is not available, this whole block is
            // skipped and the titled but empty group is returned.
            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.SysmlActivityTools))
            {
                // The frame is the only button in this group taken from the SysML catalog; every
                // other button here comes from the UML catalog. Keys.None gives the frame no
                // shortcut key.
                AddToolButton(group, localizer.Get("Frame"), Resources.Fragment128,
                    Catalogs.SysMLToolCatalog.ActFrameTool, Keys.None);
                AddToolButton(group, localizer.Get("Swimlane"), Resources.Swimlane128,
                    Catalogs.UmlToolCatalog.SwimlaneTool, Keys.S);

                AddToolButton(group, localizer.Get("Initial Node"), Resources.InitialState128,
                    Catalogs.UmlToolCatalog.InitialNodeTool, Keys.I);
                AddToolButton(group, localizer.Get("Activity Final Node"), Resources.FinalState128,
                    Catalogs.UmlToolCatalog.ActivityFinalNodeTool, Keys.C);
                // Keys.F | Keys.Shift combines the F key with the Shift modifier flag. This keeps
                // the value distinct from Fork's plain Keys.F in the same group. Accept Time Event
                // Action does the same with M, setting it apart from Merge's Keys.M.
                AddToolButton(group, localizer.Get("Flow Final"), Resources.FlowFinal128,
                    Catalogs.UmlToolCatalog.FlowFinalTool, Keys.F | Keys.Shift);

                // Activity, Action and Call Behavior Action all use Resources.State128, so within
                // this group they differ only by caption and tool, not by image.
                AddToolButton(group, localizer.Get("Activity"), Resources.State128,
                    Catalogs.UmlToolCatalog.ActivityTool, Keys.A);
                AddToolButton(group, localizer.Get("Activity Parameter Node"), Resources.ActivityParameterNode128,
                    Catalogs.UmlToolCatalog.ActivityParameterNodeTool, Keys.P);
                AddToolButton(group, localizer.Get("Object"), Resources.Object128,
                    Catalogs.UmlToolCatalog.InstanceSpecificationTool, Keys.O);
                AddToolButton(group, localizer.Get("Action"), Resources.State128,
                    Catalogs.UmlToolCatalog.ActionTool, Keys.N);
                AddToolButton(group, localizer.Get("Call Behavior Action"), Resources.State128,
                    Catalogs.UmlToolCatalog.CallBehaviorActionTool, Keys.V);

                AddToolButton(group, localizer.Get("Fork"), Resources.Flow128,
                    Catalogs.UmlToolCatalog.ForkTool, Keys.F);
                AddToolButton(group, localizer.Get("Join"), Resources.Join128,
                    Catalogs.UmlToolCatalog.JoinTool, Keys.J);
                AddToolButton(group, localizer.Get("Decision"), Resources.Merge128,
                    Catalogs.UmlToolCatalog.DecisionTool, Keys.D);
                AddToolButton(group, localizer.Get("Merge"), Resources.Merge128,
                    Catalogs.UmlToolCatalog.MergeTool, Keys.M);

                // Control Flow and Object Flow share the AssociationUnspecified128 image; the tool
                // passed with each is what separates them.
                AddToolButton(group, localizer.Get("Control Flow"), Resources.AssociationUnspecified128,
                    Catalogs.UmlToolCatalog.ControlFlowTool, Keys.T);

                AddToolButton(group, localizer.Get("Object Flow"), Resources.AssociationUnspecified128,
                    Catalogs.UmlToolCatalog.ObjectFlowTool, Keys.U);
                AddToolButton(group, localizer.Get("Pin"), Resources.Pin128,
                    Catalogs.UmlToolCatalog.PinTool, Keys.W);

                AddToolButton(group, localizer.Get("Signal Receipt"), Resources.SignalReceipt128,
                    Catalogs.UmlToolCatalog.SignalReceiptTool, Keys.R);
                AddToolButton(group, localizer.Get("Signal Send"), Resources.SignalSend128,
                    Catalogs.UmlToolCatalog.SignalSendingTool, Keys.E);
                AddToolButton(group, localizer.Get("Accept Time Event Action"), Resources.TimeEventAction128,
                    Catalogs.UmlToolCatalog.AcceptTimeEventActionTool, Keys.M | Keys.Shift);

                AddToolButton(group, localizer.Get("Interruptible Activity Region"), Resources.InteruptibleRegion128,
                    Catalogs.UmlToolCatalog.InterruptibleActivityRegionTool, Keys.G);
                AddToolButton(group, localizer.Get("Expansion Region"), Resources.ExpansionRegion128,
                    Catalogs.UmlToolCatalog.ExpansionRegionTool, Keys.X);
                AddToolButton(group, localizer.Get("Expansion Node"), Resources.ExpansionNode128,
                    Catalogs.UmlToolCatalog.ExpansionNodeTool, Keys.B);
                AddToolButton(group, localizer.Get("Exception Handler"), Resources.ExceptionHandler128,
                    Catalogs.UmlToolCatalog.ExceptionHandlerTool, Keys.H);
                // Conditional Node and Loop Node reuse the Expansion Region image, so three
                // buttons in a row carry the same icon with different captions and tools.
                AddToolButton(group, localizer.Get("Conditional Node"), Resources.ExpansionRegion128,
                    Catalogs.UmlToolCatalog.ConditionalNodeTool, Keys.Q);
                AddToolButton(group, localizer.Get("Loop Node"), Resources.ExpansionRegion128,
                    Catalogs.UmlToolCatalog.LoopNodeTool, Keys.L);
                AddToolButton(group, localizer.Get("Connector"), Resources.EntryPoint128,
                    Catalogs.UmlToolCatalog.ConnectorTool, Keys.K);
            }

            // The same group object is returned whether or not the feature block ran.
            return group;
        }

        /// <summary>
        /// Builds the SysML relationship group. It has no feature check, so its three buttons are
        /// always added. All three take their tools from the SysML catalog and share the Usage128
        /// image.
        /// </summary>
        private ExpanderGroup GetSysMLRelationshipToolGroup()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            ExpanderGroup group = new ExpanderGroup("SysMLRelationships");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "SysMLRelationships");
            group.Style = ButtonListStyle.List;

            AddToolButton(group, localizer.Get("Conform"), Resources.Usage128,
                Catalogs.SysMLToolCatalog.ConformTool, Keys.C);
            // This Realization button uses SysMLToolCatalog.RealizationTool. The requirement group
            // uses UmlToolCatalog.RealizationTool under the same caption, so the two buttons
            // reference different catalog members.
            AddToolButton(group, localizer.Get("Realization"), Resources.Usage128,
                Catalogs.SysMLToolCatalog.RealizationTool, Keys.R);
            AddToolButton(group, localizer.Get("Refine"), Resources.Usage128,
                Catalogs.SysMLToolCatalog.RefineTool, Keys.F);

            return group;
        }

        /// <summary>
        /// Builds the UML deployment group with eight buttons and no feature check.
        /// </summary>
        private ExpanderGroup GetUmlDeploymentDiagramToolGroup()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            // The identifier "DeploymentDiagram" differs from the title key "UmlDeploymentDiagram"
            // used on the next line. Anything that looks the group up by identifier must use the
            // constructor string, not the localization key.
            ExpanderGroup umlDeploymentDiagram = new ExpanderGroup("DeploymentDiagram");
            umlDeploymentDiagram.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "UmlDeploymentDiagram");
            umlDeploymentDiagram.Style = ButtonListStyle.List;
            AddToolButton(umlDeploymentDiagram, localizer.Get("Node"), Resources.node128,
                Catalogs.UmlToolCatalog.NodeTool, Keys.N);
            // Artifact and Component share the component128 image.
            AddToolButton(umlDeploymentDiagram, localizer.Get("Artifact"), Resources.component128,
                Catalogs.UmlToolCatalog.ArtifactTool, Keys.A);
            AddToolButton(umlDeploymentDiagram, localizer.Get("Component"), Resources.component128,
                Catalogs.UmlToolCatalog.ComponentTool, Keys.C);
            // Association, Dependency and Generalization come from the UML catalog, like the node,
            // artifact and component tools above.
            AddToolButton(umlDeploymentDiagram, localizer.Get("Association"), Resources.AssociationUnspecified128,
               Catalogs.UmlToolCatalog.AssociationTool, Keys.S);
            AddToolButton(umlDeploymentDiagram, localizer.Get("Dependency"), Resources.Usage128,
                Catalogs.UmlToolCatalog.DependencyTool, Keys.D);
            AddToolButton(umlDeploymentDiagram, localizer.Get("Generalization"), Resources.Generalization128,
                Catalogs.UmlToolCatalog.GeneralizationTool, Keys.Z);
            // Deploy and Manifest are drawn from the SysML catalog even though they sit in the UML
            // deployment group. Both reuse the Usage128 image that Dependency also uses.
            AddToolButton(umlDeploymentDiagram, localizer.Get("Deploy"), Resources.Usage128,
                Catalogs.SysMLToolCatalog.DeployTool, Keys.Y);
            AddToolButton(umlDeploymentDiagram, localizer.Get("Manifest"), Resources.Usage128,
                Catalogs.SysMLToolCatalog.ManifestTool, Keys.M);
            return umlDeploymentDiagram;
        }

        /// <summary>
        /// Builds the roadmap group from four RoadmapToolCatalog tools, each with its own image. In
        /// this method the localizer is fetched after the group is configured. That ordering still
        /// works, because the localizer is only needed once the first caption is resolved.
        /// </summary>
        private ExpanderGroup GetRoadmapDiagramToolGroup()
        {
            ExpanderGroup roadmap = new ExpanderGroup("RoadmapDiagram");
            roadmap.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "RoadmapDiagram");
            roadmap.Style = ButtonListStyle.List;
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            // The roadmap, partition, label and milestone shortcuts are R, P, L and M, each a
            // plain key with no modifier.
            AddToolButton(roadmap, localizer.Get("Roadmap"), Resources.Roadmap128,
                Catalogs.RoadmapToolCatalog.RoadmapTool, Keys.R);
            AddToolButton(roadmap, localizer.Get("Partition"), Resources.RoadmapPartition128,
                Catalogs.RoadmapToolCatalog.PartitionTool, Keys.P);
            AddToolButton(roadmap, localizer.Get("Label"), Resources.RoadmapLabel128,
                Catalogs.RoadmapToolCatalog.LabelTool, Keys.L);
            AddToolButton(roadmap, localizer.Get("Milestone"), Resources.RoadmapMilestone128,
                Catalogs.RoadmapToolCatalog.MilestoneTool, Keys.M);
            return roadmap;
        }

        /// <summary>
        /// Builds the user story map group with three buttons, all from UserStoryMapToolCatalog. It
        /// follows the same configure-then-localize order as the roadmap builder.
        /// </summary>
        private ExpanderGroup GetUserStoryMapToolGroup()
        {
            ExpanderGroup map = new ExpanderGroup("UserStoryMap");
            map.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "UserStoryMap");
            map.Style = ButtonListStyle.List;
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            // User Story and Epic use separate tools and images, so the two kinds of card can be
            // picked independently from the toolbox.
            AddToolButton(map, localizer.Get("User Story"), Resources.UserStory128,
                Catalogs.UserStoryMapToolCatalog.UserStoryTool, Keys.U);
            AddToolButton(map, localizer.Get("Epic"), Resources.EpicUserStory128,
                Catalogs.UserStoryMapToolCatalog.EpicUserStoryTool, Keys.E);
            AddToolButton(map, localizer.Get("Sprint"), Resources.Sprint128,
                Catalogs.UserStoryMapToolCatalog.SprintTool, Keys.S);
            return map;
        }

        /// <summary>
        /// Builds the requirement group. The first three buttons come from RequirementToolCatalog,
        /// and the last two are relationship tools taken from the UML catalog.
        /// </summary>
        private ExpanderGroup GetRequirementDiagramToolGroup()
        {

            ExpanderGroup reqDiagram = new ExpanderGroup("RequirementDiagram");
            reqDiagram.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "RequirementDiagram");
            reqDiagram.Style = ButtonListStyle.List;
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // Requirement, Model and Test Case all use the Class128 image, so in this group they
            // are distinguished by caption and tool only.
            AddToolButton(reqDiagram, localizer.Get("Requirement"), Resources.Class128,
                Catalogs.RequirementToolCatalog.RequirementTool, Keys.R);

            AddToolButton(reqDiagram, localizer.Get("Model"), Resources.Class128,
                Catalogs.RequirementToolCatalog.ModelTool, Keys.M);
            AddToolButton(reqDiagram, localizer.Get("Test Case"), Resources.Class128,
                Catalogs.RequirementToolCatalog.TestCaseTool, Keys.T);

            // Composition and Realization reuse UmlToolCatalog tools rather than
            // requirement-specific ones, each with its own image.
            AddToolButton(reqDiagram, localizer.Get("Composition"), Resources.Composition128,
                Catalogs.UmlToolCatalog.CompositionTool, Keys.C);
            AddToolButton(reqDiagram, localizer.Get("Realization"), Resources.Realization128,
                Catalogs.UmlToolCatalog.RealizationTool, Keys.A);
            return reqDiagram;
        }

        /// <summary>
        /// Builds the user interface group with twenty-three buttons, all from UIToolCatalog and
        /// with no feature check. Captions are resolved through the "Toolbox" localizer at build
        /// time, like every other group here.
        /// </summary>
        private ExpanderGroup GetUserInterfaceDiagramToolGroup()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            ExpanderGroup group = new ExpanderGroup("UserInterfaceDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "UserInterfaceDiagram");
            group.Style = ButtonListStyle.List;

            // The window, panel, toolbar and area buttons come first. Their images are the
            // UiWindow128, UiPanel128, UiToolbar128 and UiArea128 resources in that order.
            AddToolButton(group, localizer.Get("Window"), Resources.UiWindow128,
                Catalogs.UIToolCatalog.UIWindowTool, Keys.W);
            AddToolButton(group, localizer.Get("Panel"), Resources.UiPanel128,
                Catalogs.UIToolCatalog.UIPanelTool, Keys.P);
            AddToolButton(group, localizer.Get("Toolbar"), Resources.UiToolbar128,
                Catalogs.UIToolCatalog.UIToolbarTool, Keys.B);
            AddToolButton(group, localizer.Get("Area"), Resources.UiArea128,
                Catalogs.UIToolCatalog.UIAreaTool, Keys.A);
            AddToolButton(group, localizer.Get("Paragraph"), Resources.UiParagraph128,
                Catalogs.UIToolCatalog.UIParagraphTool, Keys.H);
            AddToolButton(group, localizer.Get("Label"), Resources.UiLabel128,
                Catalogs.UIToolCatalog.UILabelTool, Keys.L);
            AddToolButton(group, localizer.Get("Button"), Resources.UiButton128,
                Catalogs.UIToolCatalog.UIButtonTool, Keys.B);
            AddToolButton(group, localizer.Get("Check Box"), Resources.UiCheckBox128,
                Catalogs.UIToolCatalog.UICheckBoxTool, Keys.C);
            AddToolButton(group, localizer.Get("On Off Button"), Resources.UiOnOff128,
                Catalogs.UIToolCatalog.UIOnOffButtonTool, Keys.O);
            AddToolButton(group, localizer.Get("Radio Button"), Resources.UiRadioButton128,
                Catalogs.UIToolCatalog.UIRadioButtonTool, Keys.R);
            AddToolButton(group, localizer.Get("Text Box"), Resources.UiTextBox128,
                Catalogs.UIToolCatalog.UITextBoxTool, Keys.T);
            // Numeric Box has its own image and tool, and its shortcut is Keys.I.
            AddToolButton(group, localizer.Get("Numeric Box"), Resources.UiNumericBox128,
                Catalogs.UIToolCatalog.UINumericBoxTool, Keys.I);
            AddToolButton(group, localizer.Get("Scrollbar"), Resources.UiScrollbar128,
                Catalogs.UIToolCatalog.UIScrollBarTool, Keys.S);
            AddToolButton(group, localizer.Get("List Box"), Resources.UiListBox128,
                Catalogs.UIToolCatalog.UIListBoxTool, Keys.I);
            AddToolButton(group, localizer.Get("Tree"), Resources.UiTree128,
                Catalogs.UIToolCatalog.UITreeTool, Keys.V);
            AddToolButton(group, localizer.Get("Combo Box"), Resources.UiComboBox128,
                Catalogs.UIToolCatalog.UIComboBoxTool, Keys.M);
            AddToolButton(group, localizer.Get("Progress Bar"), Resources.UiProgress128,
                Catalogs.UIToolCatalog.UIProgressBarTool, Keys.E);
            AddToolButton(group, localizer.Get("Grid"), Resources.UiGrid128,
                Catalogs.UIToolCatalog.UIGridTool, Keys.G);
            // Menu, Tab Control, Group Box, Track Bar and Field List are appended after Grid, so
            // they appear last in the list-styled group in this order.
            AddToolButton(group, localizer.Get("Menu"), Resources.UiMenu128,
               Catalogs.UIToolCatalog.UIMenuTool, Keys.M);
            AddToolButton(group, localizer.Get("Tab Control"), Resources.UiTabControl128,
               Catalogs.UIToolCatalog.UITabControlTool, Keys.N);
            AddToolButton(group, localizer.Get("Group Box"), Resources.UiGroup128,
               Catalogs.UIToolCatalog.UIGroupBoxTool, Keys.U);
            AddToolButton(group, localizer.Get("Track Bar"), Resources.UiTrackBar128,
               Catalogs.UIToolCatalog.UITrackBarTool, Keys.K);
            // Field List reuses the UiListBox128 image from List Box but passes its own caption
            // and its own UIFieldListTool.
            AddToolButton(group, localizer.Get("Field List"), Resources.UiListBox128,
               Catalogs.UIToolCatalog.UIFieldListTool, Keys.F);

            // The fully populated group is returned to the caller.
            return group;
        }
    }
}
