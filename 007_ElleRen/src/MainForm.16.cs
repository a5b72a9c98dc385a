/*
 * Builds the toolbox groups for the interaction overview, state machine, use case, model and class
 * diagrams of the main form. Each Get...ToolGroup method creates a named ExpanderGroup, gives it a
 * localized title and the icon-and-caption style, then adds one button per tool definition with a
 * localized caption, an icon and an optional keyboard shortcut. Every button goes through
 * AddToolButton. Besides adding the button to the group, it creates the tool against the
 * application processor's canvas and records the first button seen for each element type without
 * stereotypes in allBasicElementToolButtons. Because that map keeps only the first entry per type,
 * the order in which the group methods run and the button order inside them decide which button is
 * stored for tools that appear in several groups, such as Package, Association or Generalization.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using System.Drawing;

using ElleRen.Resources.Properties;
using ElleRen.Core;
using ElleRen.Synchro;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Actions;

using GarreTix.Localization;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Controls.Base;
using GarreTix.Controls;

using ElleRen.Svg;

using Button = GarreTix.Controls.ExpanderToolbar.Button;

namespace ElleRen
{
    public partial class MainForm : EnhancedRibbonForm, IMainForm
    {
        #region tool-groups
        #region UmlInteractionOverviewDiagram
        /// <summary>
        /// Returns a new group on each call; nothing here caches it. Calling it again re-runs
        /// AddToolButton for every tool, which creates fresh tool instances, but it cannot change
        /// the map entries already recorded.
        /// </summary>
        private ExpanderGroup GetUmlInteractionOverviewDiagramToolGroup()
        {
            // The specialized localizer is bound to the form's "Toolbox" section and supplies
            // every button caption. The group title comes from the general localizer using the
            // same form and section keys.
            SpecializedLocalizer localizedToolboxGroup = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // The string passed to the constructor is the group's name. The visible text is the
            // Title set on the next line.
            ExpanderGroup group = new ExpanderGroup("InteractionOverviewDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "UmlInteractionOverviewDiagram");
            // Each button in this group shows both its icon and its localized caption.
            group.Style = ButtonListStyle.IconImageAndCaption;

            AddToolButton(group, localizedToolboxGroup.Get("Interaction", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlFrame), UmlToolCatalog.InteractionTool, Keys.I);
            AddToolButton(group, localizedToolboxGroup.Get("Interaction Use", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlFrame), UmlToolCatalog.InteractionUseTool, Keys.U);
            
            // The initial and final node buttons reuse the initial and final state icons, but they
            // bind the activity node tools rather than the state tools.
            AddToolButton(group, localizedToolboxGroup.Get("Initial Node", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlInitialState), UmlToolCatalog.InitialNodeTool, Keys.N);
            AddToolButton(group, localizedToolboxGroup.Get("Activity Final Node", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlFinalState), UmlToolCatalog.ActivityFinalNodeTool, Keys.A);

            // These Fork and Join buttons use ForkTool and JoinTool. The state machine group binds
            // different tools behind the same captions and icons.
            AddToolButton(group, localizedToolboxGroup.Get("Fork", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlFork), UmlToolCatalog.ForkTool, Keys.F);
            AddToolButton(group, localizedToolboxGroup.Get("Join", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlJoin), UmlToolCatalog.JoinTool, Keys.J);
            AddToolButton(group, localizedToolboxGroup.Get("Decision", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlDecision), UmlToolCatalog.DecisionTool, Keys.D);
            AddToolButton(group, localizedToolboxGroup.Get("Merge", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlMerge), UmlToolCatalog.MergeTool, Keys.M);

            // Control flow has no icon of its own and reuses the unspecified association icon.
            AddToolButton(group, localizedToolboxGroup.Get("Control Flow", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlUnspecifiedAssociation), UmlToolCatalog.ControlFlowTool, Keys.C);

            return group;
        }
        #endregion
        #region UmlStateMachineDiagram
        /// <summary>
        /// Builds the largest set of node tools. Several captions here match captions in the
        /// interaction overview group but point to state-specific tool definitions.
        /// </summary>
        private ExpanderGroup GetUmlStateMachineDiagramToolGroup()
        {
            SpecializedLocalizer localizedToolboxGroup = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            ExpanderGroup group = new ExpanderGroup("StateMachineDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "UmlStateMachineDiagram");
            group.Style = ButtonListStyle.IconImageAndCaption;

            AddToolButton(group, localizedToolboxGroup.Get("Initial State", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlInitialState), UmlToolCatalog.InitialStateTool, Keys.I);
            AddToolButton(group, localizedToolboxGroup.Get("Final State", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlFinalState), UmlToolCatalog.FinalStateTool, Keys.F);
            AddToolButton(group, localizedToolboxGroup.Get("State", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlState), UmlToolCatalog.StateTool, Keys.S);
            // Composite State reuses the plain State icon, so the caption is what separates the
            // two in the toolbox.
            AddToolButton(group, localizedToolboxGroup.Get("Composite State", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlState), UmlToolCatalog.CompositeStateTool, Keys.A);
            
            // Fork gets R because F is already assigned to Final State in this group. Both Fork
            // and Join bind the state variants ForkStateTool and JoinStateTool.
            AddToolButton(group, localizedToolboxGroup.Get("Fork", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlFork), UmlToolCatalog.ForkStateTool, Keys.R);
            AddToolButton(group, localizedToolboxGroup.Get("Join", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlJoin), UmlToolCatalog.JoinStateTool, Keys.J);
            AddToolButton(group, localizedToolboxGroup.Get("Choice", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlDecision), UmlToolCatalog.ChoiceTool, Keys.C);

            // Signal Receipt and Signal Send use separate icons and the shortcuts P and E.
            AddToolButton(group, localizedToolboxGroup.Get("Signal Receipt", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlSignalReceived), UmlToolCatalog.SignalReceiptTool, Keys.P);
            AddToolButton(group, localizedToolboxGroup.Get("Signal Send", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlSignalSend), UmlToolCatalog.SignalSendingTool, Keys.E);

            AddToolButton(group, localizedToolboxGroup.Get("Transition", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlTransition), UmlToolCatalog.TransitionTool, Keys.T);
            // Protocol Transition reuses the transition icon and is reached with O, since T
            // belongs to Transition.
            AddToolButton(group, localizedToolboxGroup.Get("Protocol Transition", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlTransition), UmlToolCatalog.ProtocolTransitionTool, Keys.O);

            AddToolButton(group, localizedToolboxGroup.Get("Entry Point", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlEntryPoint), UmlToolCatalog.EntryPointTool, Keys.Y);
            // Exit Point is drawn with the flow-final icon, while Entry Point has its own icon.
            AddToolButton(group, localizedToolboxGroup.Get("Exit Point", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlFlowFinal), UmlToolCatalog.ExitPointTool, Keys.X);

            AddToolButton(group, localizedToolboxGroup.Get("Deep History", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlDeepHistory), UmlToolCatalog.DeepHistoryTool, Keys.H);
            AddToolButton(group, localizedToolboxGroup.Get("Shallow History", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlShallowHistory), UmlToolCatalog.ShallowHistoryTool, Keys.W);
            // Terminate Node is bound to A, which Composite State also uses above.
            AddToolButton(group, localizedToolboxGroup.Get("Terminate Node", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlTerminate), UmlToolCatalog.TerminateNodeTool, Keys.A);

            AddToolButton(group, localizedToolboxGroup.Get("Junction", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlJunction), UmlToolCatalog.JunctionTool, Keys.U);

            // Frame uses the four-argument overload, which passes Keys.None, so it has no
            // shortcut.
            AddToolButton(group, localizedToolboxGroup.Get("Frame", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlFrame), UmlToolCatalog.FrameStmTool);

            return group;
        } 
        #endregion
        #region UmlUseCaseDiagram
        /// <summary>
        /// Build order matters across groups here. Collaboration, Usage, Association,
        /// Generalization and Realization also appear in the class diagram group with the same tool
        /// definitions, so whichever group builds first supplies their map entries.
        /// </summary>
        private ExpanderGroup GetUmlUseCaseDiagramToolGroup()
        {
            SpecializedLocalizer localizedToolboxGroup = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            ExpanderGroup group = new ExpanderGroup("UseCaseDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "UmlUseCaseDiagram");
            group.Style = ButtonListStyle.IconImageAndCaption;

            // Actor is bound to C because A is taken by Association further down.
            AddToolButton(group, localizedToolboxGroup.Get("Actor", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlActor), UmlToolCatalog.ActorTool, Keys.C);
            AddToolButton(group, localizedToolboxGroup.Get("Use Case", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlUseCase), UmlToolCatalog.UseCaseTool, Keys.U);
            // CollaborationTool shares its shortcut L with the Collaboration button in the class
            // diagram group.
            AddToolButton(group, localizedToolboxGroup.Get("Collaboration", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlCollaboration), UmlToolCatalog.CollaborationTool, Keys.L); // Collaboration
            AddToolButton(group, localizedToolboxGroup.Get("Use", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlUsage), UmlToolCatalog.UsageTool, Keys.G);
            AddToolButton(group, localizedToolboxGroup.Get("Association", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlUnspecifiedAssociation), UmlToolCatalog.AssociationTool, Keys.A);
 
            AddToolButton(group, localizedToolboxGroup.Get("Include", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlInclude), UmlToolCatalog.IncludeTool, Keys.I);
            AddToolButton(group, localizedToolboxGroup.Get("Extend", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlExtend), UmlToolCatalog.ExtendTool, Keys.E);

            // Generalization keeps Z in both this group and the class diagram group.
            AddToolButton(group, localizedToolboxGroup.Get("Generalization", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlGeneralization), UmlToolCatalog.GeneralizationTool, Keys.Z);
            AddToolButton(group, localizedToolboxGroup.Get("Realization", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlRealization), UmlToolCatalog.RealizationTool, Keys.R); // Realization

            // Invokes and Precedes both reuse the dependency icon. Each binds its own tool
            // definition and shortcut (V and P).
            AddToolButton(group, localizedToolboxGroup.Get("Invokes", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), UmlToolCatalog.InvokesTool, Keys.V);
            AddToolButton(group, localizedToolboxGroup.Get("Precedes", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), UmlToolCatalog.PrecedesTool, Keys.P);

            // System Boundary is the only container tool in this group with a shortcut. The frame
            // below has none.
            AddToolButton(group, localizedToolboxGroup.Get("System Boundary", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlSystemBoundary), UmlToolCatalog.SystemBoundaryTool, Keys.S);

            AddToolButton(group, localizedToolboxGroup.Get("Frame", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlFrame), UmlToolCatalog.FrameUcTool);

            return group;
        }
        #endregion
        #region UmlModelDiagram
        /// <summary>
        /// Holds the Model, Package and Dependency tools. Here the localizer is fetched after the
        /// group is set up; the order has no effect because both come from the same singleton.
        /// </summary>
        private ExpanderGroup GetUmlModelDiagramToolGroup()
        {
            ExpanderGroup group = new ExpanderGroup("ModelDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "UmlModelDiagram");
            group.Style = ButtonListStyle.IconImageAndCaption;

            SpecializedLocalizer localizedToolboxGroup = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            // M selects Model here; in the class diagram group the same key selects Composition.
            AddToolButton(group, localizedToolboxGroup.Get("Model", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlModel), UmlToolCatalog.ModelTool, Keys.M);
            // PackageTool also appears first in the class diagram group. Only the first of the two
            // to run records its button in the map.
            AddToolButton(group, localizedToolboxGroup.Get("Package", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlPackage), UmlToolCatalog.PackageTool, Keys.P); // Package
            AddToolButton(group, localizedToolboxGroup.Get("Dependency", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlDependency), UmlToolCatalog.DependencyTool, Keys.D);

            return group;
        }
        #endregion
        #region UmlClassDiagram
        /// <summary>
        /// The toolbox group with the most tools, mixing classifier nodes, many relationship kinds,
        /// interface notations, a template binding and a frame.
        /// </summary>
        private ExpanderGroup GetUmlClassDiagramToolGroup()
        {
            ExpanderGroup group = new ExpanderGroup("ClassDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "UmlClassDiagram");
            group.Style = ButtonListStyle.IconImageAndCaption;

            SpecializedLocalizer localizedToolboxGroup = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            AddToolButton(group, localizedToolboxGroup.Get("Package", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlPackage), UmlToolCatalog.PackageTool, Keys.P);
            AddToolButton(group, localizedToolboxGroup.Get("Class", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlClass), UmlToolCatalog.ClassTool, Keys.C);
            // This Interface entry binds InterfaceClassTool with the class-style interface icon
            // and I. A second button with the same caption, further down, binds the lollipop
            // InterfaceTool under F.
            AddToolButton(group, localizedToolboxGroup.Get("Interface", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlInterface), UmlToolCatalog.InterfaceClassTool, Keys.I);
            AddToolButton(group, localizedToolboxGroup.Get("Enumeration", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlEnumeration), UmlToolCatalog.EnumerationTool, Keys.E);
            AddToolButton(group, localizedToolboxGroup.Get("Structure", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlStructure), UmlToolCatalog.StructClassTool, Keys.S);
            // Data Type is the only icon in these groups fetched by key from WorkspaceCommandIcons
            // rather than decoded from resource bytes with SvgIcon.FromBytes.
            AddToolButton(group, localizedToolboxGroup.Get("Data Type", true), WorkspaceCommandIcons.Get("ToolUmlDataType"), UmlToolCatalog.DataTypeTool, Keys.D);
            AddToolButton(group, localizedToolboxGroup.Get("Table", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlTable), UmlToolCatalog.TableClassTool, Keys.T);
            AddToolButton(group, localizedToolboxGroup.Get("Signal", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlSignal), UmlToolCatalog.SignalTool, Keys.G);

            AddToolButton(group, localizedToolboxGroup.Get("Collaboration", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlCollaboration), UmlToolCatalog.CollaborationTool, Keys.L);
            // Collaboration Use shares the collaboration icon with the button above and has no
            // shortcut.
            AddToolButton(group, localizedToolboxGroup.Get("Collaboration Use", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlCollaboration), UmlToolCatalog.CollaborationUseTool);
            AddToolButton(group, localizedToolboxGroup.Get("Usage", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlUsage), UmlToolCatalog.UsageTool, Keys.U); // Usage
            AddToolButton(group, localizedToolboxGroup.Get("Association", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlUnspecifiedAssociation), UmlToolCatalog.AssociationTool, Keys.A);
            // The plain, unidirectional and bidirectional associations use separate icons and the
            // keys A, N and B. Substitution below is also bound to N.
            AddToolButton(group, localizedToolboxGroup.Get("Unidir. Association", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlAssociation), UmlToolCatalog.OneDirectionalAssociationTool, Keys.N);
            AddToolButton(group, localizedToolboxGroup.Get("Bidir. Association", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlBinaryAssociation), UmlToolCatalog.BiDirectionalAssociationTool, Keys.B);
            // Keys is a flags enum, so Shift | Keys.R gives N-ary Association a shortcut distinct
            // from the plain R used by Realization.
            AddToolButton(group, localizedToolboxGroup.Get("N-ary Association", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlNary), UmlToolCatalog.NaryAssociationTool, Keys.Shift | Keys.R); // N-ary Association
            AddToolButton(group, localizedToolboxGroup.Get("Composition", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlComposition), UmlToolCatalog.CompositionTool, Keys.M);
            AddToolButton(group, localizedToolboxGroup.Get("Aggregation", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlAggregation), UmlToolCatalog.AggregationTool, Keys.O);
            // GeneralizationTool and RealizationTool are the same definitions used in the use case
            // group, so their map entries come from whichever group runs AddToolButton first.
            AddToolButton(group, localizedToolboxGroup.Get("Generalization", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlGeneralization), UmlToolCatalog.GeneralizationTool, Keys.Z);
            AddToolButton(group, localizedToolboxGroup.Get("Realization", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlRealization), UmlToolCatalog.RealizationTool, Keys.R); // Realization
            // Abstraction, Dependency and Substitution all reuse the dependency icon. They are
            // told apart by caption, tool and shortcut (H, Y, N).
            AddToolButton(group, localizedToolboxGroup.Get("Abstraction", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlDependency), UmlToolCatalog.AbstractionTool, Keys.H);
            AddToolButton(group, localizedToolboxGroup.Get("Dependency", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlDependency), UmlToolCatalog.DependencyTool, Keys.Y);
            AddToolButton(group, localizedToolboxGroup.Get("Substitution", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlDependency), UmlToolCatalog.SubstitutionTool, Keys.N);
            AddToolButton(group, localizedToolboxGroup.Get("Containment", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlContainment), UmlToolCatalog.ContainmentTool, Keys.J);

            AddToolButton(group, localizedToolboxGroup.Get("Information Flow", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlInformationFlow), UmlToolCatalog.InformationFlowTool, Keys.W);
            // The lollipop interface and the required-interface tool sit next to Information Flow,
            // bound to F and Q.
            AddToolButton(group, localizedToolboxGroup.Get("Interface", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlInterfaceLollipop), UmlToolCatalog.InterfaceTool, Keys.F);
            AddToolButton(group, localizedToolboxGroup.Get("Required Interface", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlRequiredInterface), UmlToolCatalog.RequiredInterfaceTool, Keys.Q);

            // Template Binding reuses the realization icon and, like the frame after it, has no
            // shortcut.
            AddToolButton(group, localizedToolboxGroup.Get("Template Binding", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlRealization), UmlToolCatalog.TemplateBindingTool);
            AddToolButton(group, localizedToolboxGroup.Get("Frame", true), SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.UmlFrame), UmlToolCatalog.FrameClassTool);

            return group;
        }
        #endregion
        #region generic_AddToolButton

        /// <summary>
        /// Creates a button keyed by the tool definition's name. The button holds the caption,
        /// icon, tool definition and shortcut, and takes its Priority from the definition. It then
        /// also registers the button in allBasicElementToolButtons when the tool produces a plain
        /// element. applicationProcessor must already be assigned, because the tool is created
        /// against its Canvas here.
        /// </summary>
        private Button AddToolButton(ExpanderGroup group, String caption, AnyImage icon, ToolDefinition tool, Keys keys)
        {
            Button button = new Button(tool.Name, caption, icon, tool, keys);
            button.Priority = tool.Priority;
            group.AddButton(button);

            // The created tool is used only to ask for its element type and stereotype flag; it is
            // not stored. So every call creates a tool instance against the current canvas.
            var conjuredTool = tool.Tool(applicationProcessor.Canvas);
            Type bye = conjuredTool.GetElementType();
            // A button is recorded only if its tool produces an element type, has no stereotypes,
            // and that type has no entry yet. For example, if the model group runs before the
            // class group, the second PackageTool button finds Package already present and is
            // skipped. The ContainsKey check also keeps Add from meeting a duplicate key.
            if (bye != null && !conjuredTool.HasStereotypes && allBasicElementToolButtons.ContainsKey(bye) == false)
            {
                allBasicElementToolButtons.Add(bye, button);
            }

            // Returned so callers could adjust the button further. The group methods here ignore
            // the result.
            return button;
        }

        /// <summary>
        /// Convenience overload for tools without a shortcut; it forwards Keys.None, so
        /// registration in the map works the same way.
        /// </summary>
        private Button AddToolButton(ExpanderGroup group, String caption, AnyImage icon, ToolDefinition tool)
        {
            return AddToolButton(group, caption, icon, tool, Keys.None);
        }
        #endregion  generic_AddToolButton
        #endregion tool-groups
    }
}
