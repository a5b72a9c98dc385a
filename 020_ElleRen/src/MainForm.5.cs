/*
 * Builds the toolbox groups for five UML diagram kinds: activity, interaction overview, state
 * machine, use case and class diagrams. Each builder takes a localizer for the "Toolbox" section,
 * creates an ExpanderGroup with a fixed name, a localized title and the List16 style, then adds
 * one button per diagram tool through AddToolButton. Besides placing the button, AddToolButton
 * creates the tool against applicationProcessor.Canvas and records the first unstereotyped button
 * for each element type in the shared allBasicElementToolButtons dictionary. Because later buttons
 * for an already recorded type are ignored, the order in which groups are built decides which
 * button each type maps to, and the canvas must exist before any builder runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ElleRen.Core;

using ElleRen.Properties;
using ElleRen.Dialogs;
using GarreTix.Controls.ExpanderToolbar;
using ElleRen.Core.ModelRepositories;
using ElleRen.Core.Projecting;
using SharpSvn;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.CommandProcessing.CommandBases;
using ElleRen.Core.CommandProcessing.Commands.Diagrams;
using ElleRen.Core.CommandProcessing.Commands.Diagrams.Basics;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.CommandProcessing.Commands.Projects;
using ElleRen.Core.CommandProcessing.Commands.Projects.MCDiagrams;
using ElleRen.Core.MetamodelRegistry;
using ElleRen.Core.Framework.Api;
using ElleRen.Core.Expressions.ExpressionObjects.Bases;
using ElleRen.Core.Expressions.ExpressionObjects.MonadicObjects.Operators;
using ElleRen.Core.Expressions.ExpressionObjects.DyadicObjects.Operators;
using ElleRen.Core.Expressions.ExpressionObjects.PolyadicObjects.Operators;
using ElleRen.Core.Expressions.ExpressionObjects.PolyadicObjects.Collections;
using ElleRen.Core.Diagramming.Layouting.ConnectionPoints;
using ElleRen.Core.Diagramming.Layouting.Orientation;
using GarreTix;
using GarreTix.Localization;
using GarreTix.Controls.Base;
using Button = GarreTix.Controls.ExpanderToolbar.Button;

namespace ElleRen
{
    public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider
    {
        /// <summary>
        /// Activity diagram palette. Each shortcut in this group is distinct; where two tools want
        /// the same letter, one of them takes the Shift variant instead.
        /// </summary>
        ExpanderGroup GetUmlActivityDiagramToolGroup()
        {
            // The specialized localizer is scoped to this form's "Toolbox" section, so every
            // caption below is passed by its English text alone.
            var l = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // The constructor argument is a fixed, language-independent group name, while Title is
            // the text shown to the user and changes with the active language.
            var g = new ExpanderGroup("ActivityDiagram");
            g.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlActivityDiagram");
            g.Style = ButtonListStyle.List16;

            AddToolButton(g, l.Get("Swimlane", true), Resources.Swimlane128, UmlToolCatalog.SwimlaneTool, Keys.S);
            AddToolButton(g, l.Get("Initial Node", true), Resources.InitialState128, UmlToolCatalog.InitialNodeTool, Keys.I);
            AddToolButton(g, l.Get("Activity Final Node", true), Resources.FinalState128, UmlToolCatalog.ActivityFinalNodeTool, Keys.C);
            // Plain F is taken by Fork further down, so Flow Final uses Shift+F.
            AddToolButton(g, l.Get("Flow Final", true), Resources.FlowFinal128, UmlToolCatalog.FlowFinalTool, Keys.F | Keys.Shift);
            AddToolButton(g, l.Get("Activity", true), Resources.State128, UmlToolCatalog.ActivityTool, Keys.A);
            AddToolButton(g, l.Get("Activity Parameter Node", true), Resources.ActivityParameterNode128, UmlToolCatalog.ActivityParameterNodeTool, Keys.P);
            AddToolButton(g, l.Get("Object", true), Resources.Object128, UmlToolCatalog.InstanceSpecificationTool, Keys.O);
            // Action, Call Behavior Action and Activity all reuse the State icon; they are told
            // apart by caption and shortcut only.
            AddToolButton(g, l.Get("Action", true), Resources.State128, UmlToolCatalog.ActionTool, Keys.N);
            AddToolButton(g, l.Get("Call Behavior Action", true), Resources.State128, UmlToolCatalog.CallBehaviorActionTool, Keys.V);
            AddToolButton(g, l.Get("Fork", true), Resources.Fork128, UmlToolCatalog.ForkTool, Keys.F);
            AddToolButton(g, l.Get("Join", true), Resources.Join128, UmlToolCatalog.JoinTool, Keys.J);
            AddToolButton(g, l.Get("Decision", true), Resources.Merge128, UmlToolCatalog.DecisionTool, Keys.D);
            AddToolButton(g, l.Get("Merge", true), Resources.Merge128, UmlToolCatalog.MergeTool, Keys.M);
            AddToolButton(g, l.Get("Control Flow", true), Resources.AssociationUnspecified128, UmlToolCatalog.ControlFlowTool, Keys.T);
            AddToolButton(g, l.Get("Object Flow", true), Resources.AssociationUnspecified128, UmlToolCatalog.ObjectFlowTool, Keys.U);
            AddToolButton(g, l.Get("Pin", true), Resources.Pin128, UmlToolCatalog.PinTool, Keys.W);
            AddToolButton(g, l.Get("Signal Receipt", true), Resources.SignalReceipt128, UmlToolCatalog.SignalReceiptTool, Keys.R);
            AddToolButton(g, l.Get("Signal Send", true), Resources.SignalSend128, UmlToolCatalog.SignalSendingTool, Keys.E);
            // Plain M already belongs to Merge, hence Shift+M for the time event action.
            AddToolButton(g, l.Get("Accept Time Event Action", true), Resources.TimeEventAction128, UmlToolCatalog.AcceptTimeEventActionTool, Keys.M | Keys.Shift);
            AddToolButton(g, l.Get("Interruptible Activity Region", true), Resources.InteruptibleRegion128, UmlToolCatalog.InterruptibleActivityRegionTool, Keys.G);
            AddToolButton(g, l.Get("Expansion Region", true), Resources.ExpansionRegion128, UmlToolCatalog.ExpansionRegionTool, Keys.X);
            AddToolButton(g, l.Get("Expansion Node", true), Resources.ExpansionNode128, UmlToolCatalog.ExpansionNodeTool, Keys.B);
            AddToolButton(g, l.Get("Exception Handler", true), Resources.ExceptionHandler128, UmlToolCatalog.ExceptionHandlerTool, Keys.H);
            // Conditional Node and Loop Node share the Expansion Region icon.
            AddToolButton(g, l.Get("Conditional Node", true), Resources.ExpansionRegion128, UmlToolCatalog.ConditionalNodeTool, Keys.Q);
            AddToolButton(g, l.Get("Loop Node", true), Resources.ExpansionRegion128, UmlToolCatalog.LoopNodeTool, Keys.L);

            // Connector sits apart from the other node tools but is registered the same way, with
            // K as its shortcut.
            AddToolButton(g, l.Get("Connector", true), Resources.EntryPoint128, UmlToolCatalog.ConnectorTool, Keys.K);

            return g;
        }

        ExpanderGroup GetUmlInteractionOverviewDiagramToolGroup()
        {
            var l = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            var g = new ExpanderGroup("InteractionOverviewDiagram");
            g.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlInteractionOverviewDiagram");
            g.Style = ButtonListStyle.List16;

            // Interaction and Interaction Use both use the Fragment icon.
            AddToolButton(g, l.Get("Interaction", true), Resources.Fragment128, UmlToolCatalog.InteractionTool, Keys.I);
            AddToolButton(g, l.Get("Inseraction Use", true), Resources.Fragment128, UmlToolCatalog.InteractionUseTool, Keys.U);
            AddToolButton(g, l.Get("Initial Node", true), Resources.InitialState128, UmlToolCatalog.InitialNodeTool, Keys.N);
            AddToolButton(g, l.Get("Activity Final Node", true), Resources.FinalState128, UmlToolCatalog.ActivityFinalNodeTool, Keys.A);
            AddToolButton(g, l.Get("Fork", true), Resources.Fork128, UmlToolCatalog.ForkTool, Keys.F);
            // Join shows the Fork icon here, unlike the activity palette, which has a separate
            // Join icon.
            AddToolButton(g, l.Get("Join", true), Resources.Fork128, UmlToolCatalog.JoinTool, Keys.J);
            AddToolButton(g, l.Get("Decision", true), Resources.Merge128, UmlToolCatalog.DecisionTool, Keys.D);
            AddToolButton(g, l.Get("Merge", true), Resources.Merge128, UmlToolCatalog.MergeTool, Keys.M);
            AddToolButton(g, l.Get("Control Flow", true), Resources.AssociationUnspecified128, UmlToolCatalog.ControlFlowTool, Keys.C);

            return g;
        }

        /// <summary>
        /// State machine palette. Shortcuts are chosen per group, so letters mean different tools
        /// here than in the activity group.
        /// </summary>
        ExpanderGroup GetUmlStateMachineDiagramToolGroup()
        {
            var l = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            var g = new ExpanderGroup("StateMachineDiagram");
            g.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlStateMachineDiagram");
            g.Style = ButtonListStyle.List16;

            AddToolButton(g, l.Get("Initial State", true), Resources.InitialState128, UmlToolCatalog.InitialStateTool, Keys.I);
            AddToolButton(g, l.Get("Final State", true), Resources.FinalState128, UmlToolCatalog.FinalStateTool, Keys.F);
            AddToolButton(g, l.Get("State", true), Resources.State128, UmlToolCatalog.StateTool, Keys.S);
            AddToolButton(g, l.Get("Composite State", true), Resources.State128, UmlToolCatalog.CompositeStateTool, Keys.C);
            // F is taken by Final State, so Fork gets R.
            AddToolButton(g, l.Get("Fork", true), Resources.Fork128, UmlToolCatalog.ForkTool, Keys.R);
            AddToolButton(g, l.Get("Join", true), Resources.Fork128, UmlToolCatalog.JoinTool, Keys.J);
            AddToolButton(g, l.Get("Decision", true), Resources.Merge128, UmlToolCatalog.DecisionTool, Keys.D);
            AddToolButton(g, l.Get("Merge", true), Resources.Merge128, UmlToolCatalog.MergeTool, Keys.M);
            AddToolButton(g, l.Get("Signal Receipt", true), Resources.SignalReceipt128, UmlToolCatalog.SignalReceiptTool, Keys.P);
            AddToolButton(g, l.Get("Signal Send", true), Resources.SignalSend128, UmlToolCatalog.SignalSendingTool, Keys.E);
            AddToolButton(g, l.Get("Transition", true), Resources.AssociationUnspecified128, UmlToolCatalog.TransitionTool, Keys.T);
            AddToolButton(g, l.Get("Protocol Transition", true), Resources.AssociationUnspecified128, UmlToolCatalog.ProtocolTransitionTool, Keys.O);

            // Entry Point, Exit Point, the history pseudostates, Terminate Node and Junction add
            // the pseudostate tools; Junction reuses the Initial State icon, and Exit Point reuses
            // the Flow Final icon.
            AddToolButton(g, l.Get("Entry Point", true), Resources.EntryPoint128, UmlToolCatalog.EntryPointTool, Keys.Y);
            AddToolButton(g, l.Get("Exit Point", true), Resources.FlowFinal128, UmlToolCatalog.ExitPointTool, Keys.X);
            AddToolButton(g, l.Get("Deep History", true), Resources.DeepHistory128, UmlToolCatalog.DeepHistoryTool, Keys.H);
            AddToolButton(g, l.Get("Shallow History", true), Resources.ShallowHistory128, UmlToolCatalog.ShallowHistoryTool, Keys.W);
            // A is free in this group because no association tool is present, so Terminate Node
            // takes it.
            AddToolButton(g, l.Get("Terminate Node", true), Resources.Dispose128, UmlToolCatalog.TerminateNodeTool, Keys.A);
            AddToolButton(g, l.Get("Junction", true), Resources.InitialState128, UmlToolCatalog.JunctionTool, Keys.U);

            return g;
        }

        /// <summary>
        /// Use case palette. Association claims A, so Actor takes C, and Generalization uses Z
        /// because no other letter of its name is free here.
        /// </summary>
        ExpanderGroup GetUmlUseCaseDiagramToolGroup()
        {
            var l = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            var g = new ExpanderGroup("UseCaseDiagram");
            g.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlUseCaseDiagram");
            g.Style = ButtonListStyle.List16;
            AddToolButton(g, l.Get("Actor", true), Resources.Actor128, UmlToolCatalog.ActorTool, Keys.C);
            AddToolButton(g, l.Get("Use Case", true), Resources.UseCase128, UmlToolCatalog.UseCaseTool, Keys.U);
            AddToolButton(g, l.Get("Collaboration", true), Resources.Collaboration128, UmlToolCatalog.CollaborationTool, Keys.L);
            AddToolButton(g, l.Get("Association", true), Resources.AssociationUnspecified128, UmlToolCatalog.AssociationTool, Keys.A);
            AddToolButton(g, l.Get("Include", true), Resources.include128, UmlToolCatalog.IncludeTool, Keys.I);
            AddToolButton(g, l.Get("Extend", true), Resources.Extend128, UmlToolCatalog.ExtendTool, Keys.E);
            AddToolButton(g, l.Get("Generalization", true), Resources.Generalization128, UmlToolCatalog.GeneralizationTool, Keys.Z);
            AddToolButton(g, l.Get("Realization", true), Resources.Realization128, UmlToolCatalog.RealizationTool, Keys.R);
            AddToolButton(g, l.Get("System Boundary", true), Resources.SystemBoundary128, UmlToolCatalog.SystemBoundaryTool, Keys.S);
            return g;
        }

        /// <summary>
        /// Class diagram palette. The group is created before the localizer is fetched; the order
        /// does not matter because the localizer is only needed for button captions.
        /// </summary>
        ExpanderGroup GetUmlClassDiagramToolGroup()
        {
            var g = new ExpanderGroup("ClassDiagram");
            g.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlClassDiagram");
            g.Style = ButtonListStyle.List16;
            var l = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            AddToolButton(g, l.Get("Package", true), Resources.Package128, UmlToolCatalog.PackageTool, Keys.P);
            AddToolButton(g, l.Get("Class", true), Resources.Class128, UmlToolCatalog.ClassTool, Keys.C);
            // Two buttons carry the caption "Interface": this one adds an interface classifier
            // (I), the one further down adds the interface tool with the entry-point icon (F).
            AddToolButton(g, l.Get("Interface", true), Resources.InterfaceClass128, UmlToolCatalog.InterfaceClassTool, Keys.I);
            AddToolButton(g, l.Get("Enumeration", true), Resources.Enumeration128, UmlToolCatalog.EnumerationTool, Keys.E);
            AddToolButton(g, l.Get("Structure", true), Resources.Class128, UmlToolCatalog.StructClassTool, Keys.S);
            AddToolButton(g, l.Get("Table", true), Resources.Type128, UmlToolCatalog.TableClassTool, Keys.T);
            AddToolButton(g, l.Get("Signal", true), Resources.Structure128, UmlToolCatalog.SignalClassTool, Keys.G);
            AddToolButton(g, l.Get("Collaboration", true), Resources.Collaboration128, UmlToolCatalog.CollaborationTool, Keys.L);
            AddToolButton(g, l.Get("Usage", true), Resources.Usage128, UmlToolCatalog.UsageTool, Keys.U);
            AddToolButton(g, l.Get("Association", true), Resources.AssociationUnspecified128, UmlToolCatalog.AssociationTool, Keys.A);
            AddToolButton(g, l.Get("Unidir. Association", true), Resources.AssociationUniDir128, UmlToolCatalog.OneDirectionalAssociationTool, Keys.N);
            AddToolButton(g, l.Get("Bidir. Association", true), Resources.AssociationBiDir128, UmlToolCatalog.BiDirectionalAssociationTool, Keys.B);
            // R is used by Realization, so the N-ary association takes Shift+R.
            AddToolButton(g, l.Get("N-ary Association", true), Resources.Nary128, UmlToolCatalog.NaryAssociationTool, Keys.R | Keys.Shift);
            AddToolButton(g, l.Get("Composition", true), Resources.Composition128, UmlToolCatalog.CompositionTool, Keys.M);
            AddToolButton(g, l.Get("Aggregation", true), Resources.Aggregation128, UmlToolCatalog.AggregationTool, Keys.O);
            AddToolButton(g, l.Get("Generalization", true), Resources.Generalization128, UmlToolCatalog.GeneralizationTool, Keys.Z);
            AddToolButton(g, l.Get("Realization", true), Resources.Realization128, UmlToolCatalog.RealizationTool, Keys.R);
            // Dependency reuses the Usage icon and is distinguished by its caption and the D
            // shortcut.
            AddToolButton(g, l.Get("Dependency", true), Resources.Usage128, UmlToolCatalog.DependencyTool, Keys.D);
            AddToolButton(g, l.Get("Containment", true), Resources.Containment128, UmlToolCatalog.ContainmentTool, Keys.J);
            AddToolButton(g, l.Get("Interface", true), Resources.EntryPoint128, UmlToolCatalog.InterfaceTool, Keys.F);
            AddToolButton(g, l.Get("Required Interface", true), Resources.RequiredInterface128, UmlToolCatalog.RequiredInterfaceTool, Keys.Q);
            return g;
        }

        /// <summary>
        /// Creates a button for a tool, appends it to the group and may register it as the default
        /// button for the tool's element type. The tool definition's Name becomes the button's
        /// identifier, and the definition itself is passed to the button together with the
        /// shortcut. To learn the element type, a tool instance is built against the current
        /// canvas, so applicationProcessor must already hold a canvas when this runs. The button is
        /// returned for callers that want to adjust it further; the builders above discard it.
        /// </summary>
        Button AddToolButton(ExpanderGroup group, string caption, Image icon, ToolDefinition tool, Keys keys)
        {
            var tb = new Button(tool.Name, caption, icon, tool, keys);
            group.AddButton(tb);
            // A new tool instance is produced on every call; it is only queried here and not kept.
            var toolFactory = tool.Tool(applicationProcessor.Canvas);
            var basicType = toolFactory.GetElementType();
            // Only plain element tools qualify: a null element type or a non-null stereotype skips
            // registration. For duplicates the first registration wins, e.g. ForkTool added in the
            // activity palette and again in the state machine palette keeps the activity button
            // when that palette is built first, and the later call adds its button to the group
            // only.
            if ((basicType != null) && (toolFactory.Stereotype == null) && (!allBasicElementToolButtons.ContainsKey(basicType)))
                allBasicElementToolButtons.Add(basicType, tb);
            return tb;
        }

        /// <summary>
        /// Convenience overload that delegates with Keys.None, giving a button that has no keyboard
        /// shortcut but is otherwise placed and registered in the same way.
        /// </summary>
        Button AddToolButton(ExpanderGroup group, string caption, Image icon, ToolDefinition tool)
        {
            return AddToolButton(group, caption, icon, tool, Keys.None);
        }
    }
}
