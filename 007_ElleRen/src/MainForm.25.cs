/*
 * Builds the two IDEF3 toolbox palettes, one for process diagrams and one for object diagrams, as
 * grid-style expander groups. Each method creates a group with a localized title and fetches one
 * localizer scoped to this form's "Toolbox" section. It then adds buttons through AddToolButton,
 * each with a localized label, an icon decoded from embedded SVG resource bytes, a tool from
 * Idef3ToolCatalog and a keyboard shortcut. The finished group is returned to the caller.
 */
using System;
using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Controls;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using ElleRen.Synchro;
using ElleRen.AppTutorial;
using GarreTix.Controls.Base;
using ElleRen.Core;

namespace ElleRen
{
    public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider, ITutorialTargetContext
    {
        /// <summary>
        /// Builds the process-diagram palette: units of behavior, referents, junctions, links and
        /// notes, each bound to its catalog tool and a single-letter shortcut.
        /// </summary>
        private ExpanderGroup GetIdef3ProcessDiagramToolGroup()
        {
            // The identifier string passed here is also the key used to look up the group's title
            // in the form's "Toolbox" section.
            var group = new ExpanderGroup("Idef3ProcessDiagram")
            {
                Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "Idef3ProcessDiagram"),
                Style = ButtonListStyle.Grid,
            };
            // The localizer is fetched once and reused for every label below, so each button needs
            // only its English text as the lookup key.
            var specializedLocalizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            // Every call passes four things: the label, an icon newly decoded from resource bytes
            // on each run, the tool it activates, and its shortcut key. The fourteen shortcut
            // letters in this group are all different, so a new button here needs a letter not yet
            // used in this method.
            AddToolButton(group, specializedLocalizer.Get("Unit of Behavior", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3Uob), Idef3ToolCatalog.UnitOfBehaviorTool, Keys.U);
            AddToolButton(group, specializedLocalizer.Get("Referent (Continue)", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3ReferentContinue), Idef3ToolCatalog.ContinueReferentTool, Keys.C);
            AddToolButton(group, specializedLocalizer.Get("Referent (Wait)", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3ReferentWait), Idef3ToolCatalog.WaitReferentTool, Keys.W);
            AddToolButton(group, specializedLocalizer.Get("Or Junction", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3Or), Idef3ToolCatalog.OrJunctionTool, Keys.O);
            AddToolButton(group, specializedLocalizer.Get("Xor Junction", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3Xor), Idef3ToolCatalog.XorJunctionTool, Keys.X);
            // The synchronous junction variants are separate catalog tools with their own icons,
            // not flags on the plain junction tools above.
            AddToolButton(group, specializedLocalizer.Get("And Junction (Synchronous)", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3AndSync), Idef3ToolCatalog.SynchronousAndJunctionTool, Keys.S);
            AddToolButton(group, specializedLocalizer.Get("Or Junction (Synchronous)", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3OrSync), Idef3ToolCatalog.SynchronousOrJunctionTool, Keys.Y);
            AddToolButton(group, specializedLocalizer.Get("Relational Link", true), SvgIcon.FromBytes(Resources.Properties.Resources.DashedLine), Idef3ToolCatalog.RelationalLinkTool, Keys.L);
            // The five precedence-link buttons differ only in catalog tool, icon and key. The
            // icon's line end (plain, square, right, left, diamond) is what tells the constraint
            // kinds apart in the grid.
            AddToolButton(group, specializedLocalizer.Get("Precedence Link (Simple)", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3PrecedenceLink), Idef3ToolCatalog.SimplePrecedenceLink, Keys.P);
            AddToolButton(group, specializedLocalizer.Get("Precedence Link (General Constrained)", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3PrecedenceLinkSquare), Idef3ToolCatalog.GeneralConstrainedPrecedenceLink, Keys.G);
            AddToolButton(group, specializedLocalizer.Get("Precedence Link (Direction Constrained)", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3PrecedenceLinkRight), Idef3ToolCatalog.DirectionConstrainedPrecedenceLink, Keys.D);
            AddToolButton(group, specializedLocalizer.Get("Precedence Link (Reverse Constrained)", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3PrecedenceLinkLeft), Idef3ToolCatalog.ReverseConstrainedPrecedenceLink, Keys.R);
            AddToolButton(group, specializedLocalizer.Get("Precedence Link (Both Constrained)", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3PrecedenceLinkDiamond), Idef3ToolCatalog.BothConstrainedPrecedenceLink, Keys.B);
            // This is the same Idef3ToolCatalog.NoteTool member that the object-diagram palette
            // also uses.
            AddToolButton(group, specializedLocalizer.Get("Note", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3Note), Idef3ToolCatalog.NoteTool, Keys.N);

            // The group is handed back unattached; placing it in a toolbar is left to the caller.
            return group;
        }

        /// <summary>
        /// Builds the object-diagram palette the same way, using object states, object junctions,
        /// relation and transition links, connecting lines and nodes.
        /// </summary>
        private ExpanderGroup GetIdef3ObjectDiagramToolGroup()
        {
            var group = new ExpanderGroup("Idef3ObjectDiagram")
            {
                Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "Idef3ObjectDiagram"),
                Style = ButtonListStyle.Grid,
            };
            // The "Toolbox" section is shared with the process palette, so labels that appear in
            // both palettes resolve to the same localized text.
            var specializedLocalizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            AddToolButton(group, specializedLocalizer.Get("Object State", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3ObjectState), Idef3ToolCatalog.ObjectStateTool, Keys.S);
            AddToolButton(group, specializedLocalizer.Get("Individual Object State", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3Individual), Idef3ToolCatalog.IndividualObjectStateTool, Keys.I);
            // The object junctions are distinct catalog tools and icons from the process
            // junctions, although the "Or Junction" and "Xor Junction" labels are shared.
            AddToolButton(group, specializedLocalizer.Get("And Junction", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3AndObj), Idef3ToolCatalog.AndObjJunctionTool, Keys.A);
            AddToolButton(group, specializedLocalizer.Get("Or Junction", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3OrObj), Idef3ToolCatalog.OrObjJunctionTool, Keys.O);
            AddToolButton(group, specializedLocalizer.Get("Xor Junction", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3XorObj), Idef3ToolCatalog.XorObjJunctionTool, Keys.X);
            AddToolButton(group, specializedLocalizer.Get("Relation Symbol", true), SvgIcon.FromBytes(Resources.Properties.Resources.RoundedRectangle), Idef3ToolCatalog.RelationSymbolTool, Keys.N);
            AddToolButton(group, specializedLocalizer.Get("Transition Link (Strong)", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3StrongTransitionLink), Idef3ToolCatalog.StrongTransitionLink, Keys.T);
            // The weak transition link uses the same icon resource as the simple precedence link
            // in the process palette, so the two buttons look alike.
            AddToolButton(group, specializedLocalizer.Get("Transition Link (Weak)", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3PrecedenceLink), Idef3ToolCatalog.WeakTransitionLink, Keys.W);
            AddToolButton(group, specializedLocalizer.Get("Connecting Line", true), SvgIcon.FromBytes(Resources.Properties.Resources.GenericLine), Idef3ToolCatalog.ConnectingLineTool, Keys.C);
            AddToolButton(group, specializedLocalizer.Get("Second Order Relation", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3Relation), Idef3ToolCatalog.SecondOrderRelationTool, Keys.R);
            AddToolButton(group, specializedLocalizer.Get("Directed Connecting Line", true), SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), Idef3ToolCatalog.DirectedConnectingLineTool, Keys.D);
            // This button's icon comes from the UmlEntryPoint resource, not from an IDEF3-specific
            // one.
            AddToolButton(group, specializedLocalizer.Get("Connecting Node", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlEntryPoint), Idef3ToolCatalog.ConnectingNodeTool, Keys.L);
            // This uses the same note tool and icon as the last button of the process palette.
            AddToolButton(group, specializedLocalizer.Get("Note", true), SvgIcon.FromBytes(Resources.Properties.Resources.Idef3Note), Idef3ToolCatalog.NoteTool, Keys.N);

            return group;
        }
    }
}
