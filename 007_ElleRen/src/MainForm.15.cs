/*
 * Builds three toolbox groups of diagram tools for the main form: UML sequence, robustness and UML
 * activity. Each builder makes a new ExpanderGroup and sets its title from the localizer's
 * "Toolbox" section under LocalizedFormName. It then calls AddToolButton once per tool, passing a
 * localized label, an SVG icon decoded from embedded resource bytes, a tool from UmlToolCatalog
 * and a shortcut key. The only state the builders share is the Localizer singleton and
 * LocalizedFormName. Each returns its group to the caller, and none of them touch form fields
 * directly.
 */
using System.Windows.Forms;

using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Svg;

namespace ElleRen
{
    public partial class MainForm : EnhancedRibbonForm, IMainForm
    {
        /// <summary>
        /// Builds the sequence diagram group with thirty-six buttons. Its shortcut letters cover
        /// all twenty-six from A to Z, each used once, and the other ten buttons pass Keys.None. A
        /// new shortcut here therefore has no free plain letter and must reuse one, use a modifier
        /// as the activity group does, or pass Keys.None.
        /// </summary>
        private ExpanderGroup GetUmlSequenceDiagramToolGroup()
        {
            // Button labels are looked up through a localizer scoped to the same form name and
            // "Toolbox" section as the title. A key such as "Actor" therefore resolves to the same
            // text in every group that uses it.
            SpecializedLocalizer localizer =
                Localizer.Instance.GetSpecializedLocalizer(
                LocalizedFormName, "Toolbox");
            // The group's identifier "SequenceDiagram" is not the same string as its title key
            // "UmlSequenceDiagram", so renaming one does not rename the other.
            ExpanderGroup group = new ExpanderGroup("SequenceDiagram");
            // The title comes from the shared Localizer.Instance with an explicit section rather
            // than from the scoped localizer above. Both resolve under the same form name and
            // "Toolbox" section.
            group.Title = Localizer.Instance.GetLocalized(
                LocalizedFormName, "Toolbox", "UmlSequenceDiagram");
            // FlowDown is the button list style given to each of the three groups in this file.
            group.Style = ButtonListStyle.FlowDown;

            // Each AddToolButton call takes five arguments in this order: the group, the label,
            // the icon, the catalog tool and the shortcut key.
            AddToolButton(group, localizer.Get("Lifeline"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlLifeline), UmlToolCatalog.LifelineTool, Keys.L);
            // The actor, boundary, control and entity buttons here use the lifeline variants from
            // the catalog. The robustness group maps the same label keys to different tools.
            AddToolButton(group, localizer.Get("Actor"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlActor), UmlToolCatalog.ActorLifelineTool, Keys.C);
            // Boundary, Control and Entity pass Keys.None, which is the zero value of Keys, so no
            // shortcut value is given for them.
            AddToolButton(group, localizer.Get("Boundary"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlBoundary), UmlToolCatalog.BoundaryLifelineTool, Keys.None);
            AddToolButton(group, localizer.Get("Control"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlControl), UmlToolCatalog.ControlLifelineTool, Keys.None);
            AddToolButton(group, localizer.Get("Entity"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlEntity), UmlToolCatalog.EntityLifelineTool, Keys.None);
            // The label key says "Occurrence" spelled with a single r, and the icon name is
            // UmlExecutionOccurence. The two strings are not derived from each other.
            AddToolButton(group, localizer.Get("Execution Specification"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlExecutionOccurence), UmlToolCatalog.ExecutionSpecificationTool, Keys.A);
            // The UmlCall icon is reused for call, send and delete messages. FromBytes is still
            // called once per button, even where the resource bytes repeat.
            AddToolButton(group, localizer.Get("Call Message"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlCall), UmlToolCatalog.CallSequenceActionTool, Keys.T);
            AddToolButton(group, localizer.Get("Reply Message"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlReplyMessage), UmlToolCatalog.ReplySequenceActionTool, Keys.R);
            // Send uses S and Call uses T. The letters are not taken from the label's first letter
            // whenever that letter is already in use in the group.
            AddToolButton(group, localizer.Get("Send Message"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlCall), UmlToolCatalog.SendSequenceActionTool, Keys.S);
            AddToolButton(group, localizer.Get("Create Message"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlCreateMessage), UmlToolCatalog.CreateSequenceActionTool, Keys.E);
            // Delete Message gets no shortcut, while Destroy Occurrence further down takes Y.
            AddToolButton(group, localizer.Get("Delete Message"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlCall), UmlToolCatalog.DeleteSequenceActionTool, Keys.None);
            // Self Message and Recursive Message are separate catalog tools with separate icons.
            AddToolButton(group, localizer.Get("Self Message"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlSelfMessage), UmlToolCatalog.SequenceSelfMessageTool, Keys.F);
            AddToolButton(group, localizer.Get("Recursive Message"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlRecursiveMessage), UmlToolCatalog.SequenceRecursiveMessageTool, Keys.U);
            // Y appears only here in this group. No button in the activity group uses it.
            AddToolButton(group, localizer.Get("Destroy Occurrence"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlDestroy), UmlToolCatalog.DestroyOccurrenceTool, Keys.Y);
            AddToolButton(group, localizer.Get("Duration Message"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlDurationMessage), UmlToolCatalog.DurationMessageTool, Keys.D);
            AddToolButton(group, localizer.Get("Lost Message"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlLostMessage), UmlToolCatalog.LostMessageTool, Keys.M);
            AddToolButton(group, localizer.Get("Found Message"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlFoundMessage), UmlToolCatalog.FoundMessageTool, Keys.O);
            // Gate uses G, and in this group no button passes a Shift-combined key.
            AddToolButton(group, localizer.Get("Gate"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlGate), UmlToolCatalog.GateTool, Keys.G);
            // Interaction Use and Interaction Operand both use the generic UmlFrame icon, so only
            // their labels tell them apart in the list.
            AddToolButton(group, localizer.Get("Interaction Use"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), UmlToolCatalog.InteractionUseTool, Keys.J);
            AddToolButton(group, localizer.Get("Interaction Operand"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), UmlToolCatalog.InteractionOperandTool, Keys.I);
            // The fragment buttons that have dedicated icons (Opt, Alt, Loop, Sd, Par, Neg, Break)
            // get their own resource. Assert, Consider, Critical, Strict and Ignore fall back to
            // UmlFrame.
            AddToolButton(group, localizer.Get("Opt Fragment"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlOptFragment), UmlToolCatalog.FragmentOptTool, Keys.P);
            AddToolButton(group, localizer.Get("Alt Fragment"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlAltFragment), UmlToolCatalog.FragmentAltTool, Keys.B);
            AddToolButton(group, localizer.Get("Loop Fragment"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlLoopFragment), UmlToolCatalog.FragmentLoopTool, Keys.H);
            AddToolButton(group, localizer.Get("Sd Fragment"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlSdFragment), UmlToolCatalog.FragmentSdTool, Keys.K);
            AddToolButton(group, localizer.Get("Par Fragment"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlParFragment), UmlToolCatalog.FragmentParTool, Keys.Q);
            AddToolButton(group, localizer.Get("Neg Fragment"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlNegFragment), UmlToolCatalog.FragmentNegTool, Keys.N);
            // From Break onward the fragment buttons pass Keys.None. These, together with the
            // three lifeline variants, Delete Message and Frame, make up the ten buttons without a
            // shortcut.
            AddToolButton(group, localizer.Get("Break Fragment"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlBreakFragment), UmlToolCatalog.FragmentBreakTool, Keys.None);
            AddToolButton(group, localizer.Get("Assert Fragment"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), UmlToolCatalog.FragmentAssertTool, Keys.None);
            AddToolButton(group, localizer.Get("Consider Fragment"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), UmlToolCatalog.FragmentConsiderTool, Keys.None);
            AddToolButton(group, localizer.Get("Critical Fragment"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), UmlToolCatalog.FragmentCriticalTool, Keys.None);
            AddToolButton(group, localizer.Get("Strict Fragment"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), UmlToolCatalog.FragmentStrictTool, Keys.None);
            AddToolButton(group, localizer.Get("Ignore Fragment"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), UmlToolCatalog.FragmentIgnoreTool, Keys.None);
            // V, W, X and Z go to the last four shortcut tools, which completes the use of every
            // letter in this group.
            AddToolButton(group, localizer.Get("State Invariant"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlStateInvariant), UmlToolCatalog.StateInvariantTool, Keys.V);
            AddToolButton(group, localizer.Get("Duration Constraint"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlDuration), UmlToolCatalog.DurationConstraintTool, Keys.W);
            AddToolButton(group, localizer.Get("Coregion"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlCoregion), UmlToolCatalog.SequenceCoregionTool, Keys.X);
            AddToolButton(group, localizer.Get("Concurrent"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlConcurrent), UmlToolCatalog.SequenceConcurrentTool, Keys.Z);
            // Frame uses the sequence-specific FrameSdTool. The activity group uses FrameActTool
            // under the same "Frame" label key.
            AddToolButton(group, localizer.Get("Frame"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), UmlToolCatalog.FrameSdTool, Keys.None);

            // The group is handed back fully populated, and nothing in this file adds it to any
            // container.
            return group;
        }

        /// <summary>
        /// Builds the robustness group with six buttons whose shortcuts are C, U, B, O, E and I,
        /// each distinct within the group.
        /// </summary>
        private ExpanderGroup GetRobustnessDiagramToolGroup()
        {
            // Uses the same scoped localizer as the other builders, so "Actor", "Boundary",
            // "Control" and "Entity" share their text with the sequence group's labels.
            SpecializedLocalizer localizer =
                Localizer.Instance.GetSpecializedLocalizer(
                LocalizedFormName, "Toolbox");
            // Identifier and title key are both "RobustnessDiagram" here, unlike the sequence and
            // activity groups.
            ExpanderGroup group = new ExpanderGroup("RobustnessDiagram");
            group.Title = Localizer.Instance.GetLocalized(
                LocalizedFormName, "Toolbox", "RobustnessDiagram");
            group.Style = ButtonListStyle.FlowDown;

            // ActorTool is a different catalog entry from the ActorLifelineTool that the sequence
            // group binds to the same label and the same C key.
            AddToolButton(group, localizer.Get("Actor"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlActor), UmlToolCatalog.ActorTool, Keys.C);
            AddToolButton(group, localizer.Get("Use Case"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlUseCase), UmlToolCatalog.UseCaseTool, Keys.U);
            // Boundary, Control and Entity share the UmlClass icon here, rather than the dedicated
            // boundary, control and entity icons used in the sequence group.
            AddToolButton(group, localizer.Get("Boundary"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), UmlToolCatalog.BoundaryTool, Keys.B);
            AddToolButton(group, localizer.Get("Control"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), UmlToolCatalog.ControlTool, Keys.O);
            AddToolButton(group, localizer.Get("Entity"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), UmlToolCatalog.EntityElementTool, Keys.E);
            // The "Association" label is bound to the one-directional association tool.
            AddToolButton(group, localizer.Get("Association"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), UmlToolCatalog.OneDirectionalAssociationTool, Keys.I);

            // Returns the six-button group.
            return group;
        }

        /// <summary>
        /// Builds the activity diagram group with thirty-three buttons. Within the group no two
        /// buttons share a key value: twenty-four plain letters are used, and Y and Z stay free.
        /// Two more buttons use Shift with F or M, which are letters already taken by Fork and
        /// Merge.
        /// </summary>
        private ExpanderGroup GetUmlActivityDiagramToolGroup()
        {
            SpecializedLocalizer localizer =
                Localizer.Instance.GetSpecializedLocalizer(
                LocalizedFormName, "Toolbox");
            // Identifier "ActivityDiagram" differs from title key "UmlActivityDiagram", as in the
            // sequence group.
            ExpanderGroup group = new ExpanderGroup("ActivityDiagram");
            group.Title = Localizer.Instance.GetLocalized(
                LocalizedFormName, "Toolbox", "UmlActivityDiagram");
            group.Style = ButtonListStyle.FlowDown;

            // The activity builder follows the same label, icon, tool and key argument pattern as
            // the sequence builder.
            AddToolButton(group, localizer.Get("Swimlane"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlSwimlane), UmlToolCatalog.SwimlaneTool, Keys.S);
            AddToolButton(group, localizer.Get("Initial Node"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlInitialState), UmlToolCatalog.InitialNodeTool, Keys.I);
            AddToolButton(group, localizer.Get("Activity Final Node"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlFinalState), UmlToolCatalog.ActivityFinalNodeTool, Keys.C);
            // Keys.Shift | Keys.F combines a modifier flag with the letter. This keeps the value
            // distinct from Keys.F, which Fork uses below.
            AddToolButton(group, localizer.Get("Flow Final"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlFlowFinal), UmlToolCatalog.FlowFinalTool, Keys.Shift | Keys.F);
            // Activity takes A, the same letter Execution Specification uses in the sequence
            // group. Letters repeat across groups but not within this one.
            AddToolButton(group, localizer.Get("Activity"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivity), UmlToolCatalog.ActivityTool, Keys.A);
            AddToolButton(group, localizer.Get("Activity Parameter Node"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivityParameter), UmlToolCatalog.ActivityParameterNodeTool, Keys.P);
            // The "Object" label maps to InstanceSpecificationTool and the object instance icon.
            AddToolButton(group, localizer.Get("Object"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlObjectInstance), UmlToolCatalog.InstanceSpecificationTool, Keys.O);
            AddToolButton(group, localizer.Get("Action"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlAction), UmlToolCatalog.ActionTool, Keys.N);
            // Call Behavior Action reuses the UmlAction icon and takes V, because A and C are
            // already taken.
            AddToolButton(group, localizer.Get("Call Behavior Action"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlAction), UmlToolCatalog.CallBehaviorActionTool, Keys.V);
            // Fork and Join get separate icons and the keys F and J.
            AddToolButton(group, localizer.Get("Fork"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlFork), UmlToolCatalog.ForkTool, Keys.F);
            AddToolButton(group, localizer.Get("Join"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlJoin), UmlToolCatalog.JoinTool, Keys.J);
            AddToolButton(group, localizer.Get("Decision"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlDecision), UmlToolCatalog.DecisionTool, Keys.D);
            AddToolButton(group, localizer.Get("Merge"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlMerge), UmlToolCatalog.MergeTool, Keys.M);
            // Control Flow and Object Flow share the unspecified-association icon and take T and
            // U.
            AddToolButton(group, localizer.Get("Control Flow"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlUnspecifiedAssociation), UmlToolCatalog.ControlFlowTool, Keys.T);
            AddToolButton(group, localizer.Get("Object Flow"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlUnspecifiedAssociation), UmlToolCatalog.ObjectFlowTool, Keys.U);
            // Only the plain Pin has a shortcut, W. The input, output and value pin variants below
            // share its icon and pass Keys.None.
            AddToolButton(group, localizer.Get("Pin"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlPin), UmlToolCatalog.PinTool, Keys.W);
            AddToolButton(group, localizer.Get("Input Pin"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlPin), UmlToolCatalog.InputPinTool, Keys.None);
            AddToolButton(group, localizer.Get("Output Pin"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlPin), UmlToolCatalog.OutputPinTool, Keys.None);
            AddToolButton(group, localizer.Get("Value Pin"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlPin), UmlToolCatalog.ValuePinTool, Keys.None);
            AddToolButton(group, localizer.Get("Signal Receipt"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlSignalReceived), UmlToolCatalog.SignalReceiptTool, Keys.R);
            AddToolButton(group, localizer.Get("Signal Send"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlSignalSend), UmlToolCatalog.SignalSendingTool, Keys.E);
            // Shift | M separates this button's key value from Merge's plain M.
            AddToolButton(group, localizer.Get("Accept Time Event Action"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlTimeEvent), UmlToolCatalog.AcceptTimeEventActionTool, Keys.Shift | Keys.M);
            AddToolButton(group, localizer.Get("Interruptible Activity Region"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlInterruptibleRegion), UmlToolCatalog.InterruptibleActivityRegionTool, Keys.G);
            AddToolButton(group, localizer.Get("Expansion Region"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlExpansionRegion), UmlToolCatalog.ExpansionRegionTool, Keys.X);
            AddToolButton(group, localizer.Get("Expansion Node"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlExpansionNode), UmlToolCatalog.ExpansionNodeTool, Keys.B);
            AddToolButton(group, localizer.Get("Exception Handler"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlExceptionHandler), UmlToolCatalog.ExceptionHandlerTool, Keys.H);
            // Conditional Node and Loop Node reuse the expansion region icon while pointing at
            // their own catalog tools.
            AddToolButton(group, localizer.Get("Conditional Node"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlExpansionRegion), UmlToolCatalog.ConditionalNodeTool, Keys.Q);
            AddToolButton(group, localizer.Get("Loop Node"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlExpansionRegion), UmlToolCatalog.LoopNodeTool, Keys.L);
            // Central Buffer Node and Data Store Node both use the generic Rectangle resource,
            // which carries no Uml prefix, and neither has a shortcut.
            AddToolButton(group, localizer.Get("Central Buffer Node"),
                SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), UmlToolCatalog.CentralBufferNodeTool, Keys.None);
            AddToolButton(group, localizer.Get("Data Store Node"),
                SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), UmlToolCatalog.DataStoreNodeTool, Keys.None);
            // The "Connector" label is bound to EdgeConnectorTool and drawn with the entry point
            // icon.
            AddToolButton(group, localizer.Get("Connector"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlEntryPoint), UmlToolCatalog.EdgeConnectorTool, Keys.K);
            // FrameActTool is the activity-specific frame tool, and it takes no shortcut.
            AddToolButton(group, localizer.Get("Frame"),
                SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), UmlToolCatalog.FrameActTool, Keys.None);

            // Returns the activity group.
            return group;
        }

    }
}
