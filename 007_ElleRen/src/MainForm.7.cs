
/*
 * Builds the toolbox groups for the infographic diagram types, with one private method per diagram
 * kind, each returning a new ExpanderGroup. Every method follows the same sequence. It gets a
 * localizer scoped to the form's Toolbox section, creates the group under a fixed identifier and
 * sets a localized title whose key equals that identifier. It then switches to large icons with
 * text and adds tool buttons through AddToolButton. Each button pairs a localized label, an SVG
 * icon decoded from embedded resource bytes, a tool from InfographicToolCatalog or
 * DrawingToolCatalog, and a shortcut key. The letters follow one convention: C for the container
 * tool, B for the block or segment tool, N for a connector and S for the pyramid level.
 */
using Google.Protobuf.WellKnownTypes;

using Microsoft.Win32;


using GarreTix.Common;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;

using ElleRen.AppTutorial;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.IO;
using ElleRen.Resources;
using ElleRen.Svg;
using ElleRen.Synchro;

using EvnoRio.Gui;


using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Windows.Forms;

using ThirdPartyRepositoryBrowser;
using GarreTix.Controls.Base;

using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using Image = System.Drawing.Image;
using Path = System.IO.Path;

namespace ElleRen
{
    public partial class MainForm : EnhancedRibbonForm, IMainForm, IWin32Window, IApplicationCommandProcessorProvider, ITutorialTargetContext
    {
        /// <summary>
        /// Returns the pie cycle diagram expander toolbar group
        /// </summary>
        /// <returns>The pie cycle diagram expander toolbar group</returns>
        private ExpanderGroup GetPieCycleDiagramToolGroup()
        {
            // The localizer scoped to this form's Toolbox section supplies the button labels
            // below, each requested by its English text.
            SpecializedLocalizer locl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            // The identifier string names the group and is also the localization key for the title
            // on the next line, so renaming one without the other makes the title look up a
            // different key.
            var expanderGroup = new ExpanderGroup(@"PieCycleDiagram");
            // The title comes from the shared Localizer, with form name, section and key passed
            // separately, while locl is used only for the button labels.
            expanderGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "PieCycleDiagram");
            // Large icons with text gives each tool button both its icon and its label, and every
            // group in this file uses this style.
            expanderGroup.Style = ButtonListStyle.LargeIconsWithText;
            // Buttons appear in the order they are added: the container first, then the part tool,
            // then the connector. The Pie Segment button below reuses the Triangle icon and takes
            // B, the letter the other groups give to their block tool.
            AddToolButton(expanderGroup, locl.Get("Pie Cycle", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircleList), InfographicToolCatalog.PieCycleTool, Keys.C);
            AddToolButton(expanderGroup, locl.Get("Pie Segment", true), SvgIcon.FromBytes(Resources.Properties.Resources.Triangle), InfographicToolCatalog.PieSegmentTool, Keys.B);
            // The block connector comes from DrawingToolCatalog rather than the infographic
            // catalog, so the pie, radial, cycle and bending process groups all add the same
            // catalog entry under the same key N.
            AddToolButton(expanderGroup, locl.Get("Block Connector", true), SvgIcon.FromBytes(Resources.Properties.Resources.Connector), DrawingToolCatalog.BlockConnectorTool, Keys.N);
            return expanderGroup;
        }

        /// <summary>
        /// Returns the radial diagram expander toolbar group
        /// </summary>
        /// <returns>The radial diagram expander toolbar group</returns>
        private ExpanderGroup GetRadialDiagramToolGroup()
        {
            SpecializedLocalizer locl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            var expanderGroup = new ExpanderGroup(@"RadialDiagram");
            expanderGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "RadialDiagram");
            expanderGroup.Style = ButtonListStyle.LargeIconsWithText;
            // The radial container uses the CircleList icon, like the pie and cycle containers.
            // Its member tool is the generic BlockTool, which the cycle, segmented pyramid,
            // bending process, hierarchical list and hierarchy groups also add.
            AddToolButton(expanderGroup, locl.Get("Radial Container", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircleList), InfographicToolCatalog.RadialContainerTool, Keys.C);
            AddToolButton(expanderGroup, locl.Get("Block", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), InfographicToolCatalog.BlockTool, Keys.B);
            AddToolButton(expanderGroup, locl.Get("Block Connector", true), SvgIcon.FromBytes(Resources.Properties.Resources.Connector), DrawingToolCatalog.BlockConnectorTool, Keys.N);
            return expanderGroup;
        }

        /// <summary>
        /// Returns the cycle diagram expander toolbar group
        /// </summary>
        /// <returns>The cycle diagram expander toolbar group</returns>
        private ExpanderGroup GetCycleDiagramToolGroup()
        {
            SpecializedLocalizer locl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            var expanderGroup = new ExpanderGroup(@"CycleDiagram");
            expanderGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "CycleDiagram");
            expanderGroup.Style = ButtonListStyle.LargeIconsWithText;
            // Apart from its identifier, title key and container tool, this group matches the
            // radial one button for button, with the same block and block connector tools under
            // the same keys.
            AddToolButton(expanderGroup, locl.Get("Cycle Container", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircleList), InfographicToolCatalog.CycleContainerTool, Keys.C);
            AddToolButton(expanderGroup, locl.Get("Block", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), InfographicToolCatalog.BlockTool, Keys.B);
            AddToolButton(expanderGroup, locl.Get("Block Connector", true), SvgIcon.FromBytes(Resources.Properties.Resources.Connector), DrawingToolCatalog.BlockConnectorTool, Keys.N);
            return expanderGroup;
        }

        /// <summary>
        /// Returns the pyramid diagram expander toolbar group
        /// </summary>
        /// <returns>The pyramid diagram expander toolbar group</returns>
        private ExpanderGroup GetPyramidDiagramToolGroup()
        {
            SpecializedLocalizer locl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            // The pyramid groups add no connector button, so their shapes are only containers and
            // the parts placed in them.
            var expanderGroup = new ExpanderGroup(@"PyramidDiagram");
            expanderGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "PyramidDiagram");
            expanderGroup.Style = ButtonListStyle.LargeIconsWithText;
            // The container takes C as elsewhere. The level tool on the next line takes S, the
            // only place in this file where S is used.
            AddToolButton(expanderGroup, locl.Get("Pyramid Container", true), SvgIcon.FromBytes(Resources.Properties.Resources.Triangle), InfographicToolCatalog.PyramidTool, Keys.C);
            AddToolButton(expanderGroup, locl.Get("Pyramid Level", true), SvgIcon.FromBytes(Resources.Properties.Resources.Trapezium), InfographicToolCatalog.PyramidLevelTool, Keys.S);
            return expanderGroup;
        }

        /// <summary>
        /// Returns the segmented pyramid diagram expander toolbar group
        /// </summary>
        /// <returns>The segmented pyramid diagram expander toolbar group</returns>
        private ExpanderGroup GetSegmentedPyramidDiagramToolGroup()
        {
            SpecializedLocalizer locl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            var expanderGroup = new ExpanderGroup(@"SegmentedPyramidDiagram");
            expanderGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "SegmentedPyramidDiagram");
            expanderGroup.Style = ButtonListStyle.LargeIconsWithText;
            // The label reads Pyramid Container, the same text as in the plain pyramid group, but
            // the tool is PyramidProcessContainerTool, so the two groups show identical labels for
            // different tools.
            AddToolButton(expanderGroup, locl.Get("Pyramid Container", true), SvgIcon.FromBytes(Resources.Properties.Resources.Triangle), InfographicToolCatalog.PyramidProcessContainerTool, Keys.C);
            // The segmented pyramid's parts are generic blocks on B, unlike the plain pyramid's
            // dedicated level tool.
            AddToolButton(expanderGroup, locl.Get("Block", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), InfographicToolCatalog.BlockTool, Keys.B);
            return expanderGroup;
        }

        /// <summary>
        /// Returns the pyramid mosaic diagram expander toolbar group
        /// </summary>
        /// <returns>The pyramid mosaic diagram expander toolbar group</returns>
        private ExpanderGroup GetPyramidMosaicDiagramToolGroup()
        {
            SpecializedLocalizer locl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            var expanderGroup = new ExpanderGroup(@"PyramidMosaicDiagram");
            expanderGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "PyramidMosaicDiagram");
            expanderGroup.Style = ButtonListStyle.LargeIconsWithText;
            // Both buttons in this group use the Triangle icon, so the mosaic container and its
            // segment tool differ only by label and shortcut key.
            AddToolButton(expanderGroup, locl.Get("Pyramid Mosaic Container", true), SvgIcon.FromBytes(Resources.Properties.Resources.Triangle), InfographicToolCatalog.PyramidMosaicContainerTool, Keys.C);
            AddToolButton(expanderGroup, locl.Get("Pyramid Segment", true), SvgIcon.FromBytes(Resources.Properties.Resources.Triangle), InfographicToolCatalog.PyramidSegmentTool, Keys.B);
            return expanderGroup;
        }

        /// <summary>
        /// Returns the nested blocks diagram expander toolbar group
        /// </summary>
        /// <returns>The nested blocks diagram expander toolbar group</returns>
        private ExpanderGroup GetNestedBlocksDiagramToolGroup()
        {
            SpecializedLocalizer locl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            var expanderGroup = new ExpanderGroup(@"NestedBlocksDiagram");
            expanderGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "NestedBlocksDiagram");
            expanderGroup.Style = ButtonListStyle.LargeIconsWithText;
            // This group holds a single button, the container block on C, with no separate block
            // or connector tool added.
            AddToolButton(expanderGroup, locl.Get("Container Block", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), InfographicToolCatalog.ContainerBlockTool, Keys.C);
            return expanderGroup;
        }

        /// <summary>
        /// Returns the bending process diagram expander toolbar group
        /// </summary>
        /// <returns>The bending process diagram expander toolbar group</returns>
        private ExpanderGroup GetBendingProcessDiagramToolGroup()
        {
            SpecializedLocalizer locl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            var expanderGroup = new ExpanderGroup(@"BendingProcessDiagram");
            expanderGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "BendingProcessDiagram");
            expanderGroup.Style = ButtonListStyle.LargeIconsWithText;
            // The bending process container also uses the Rectangle icon, so in this group the
            // container and Block buttons share an icon and are told apart by their labels.
            AddToolButton(expanderGroup, locl.Get("Process Container", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), InfographicToolCatalog.BendingProcessContainerTool, Keys.C);
            AddToolButton(expanderGroup, locl.Get("Block", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), InfographicToolCatalog.BlockTool, Keys.B);
            AddToolButton(expanderGroup, locl.Get("Block Connector", true), SvgIcon.FromBytes(Resources.Properties.Resources.Connector), DrawingToolCatalog.BlockConnectorTool, Keys.N);
            return expanderGroup;
        }

        /// <summary>
        /// Returns the hierarchical list diagram expander toolbar group
        /// </summary>
        /// <returns>The hierarchical list diagram expander toolbar group</returns>
        private ExpanderGroup GetHierarchicalListDiagramToolGroup()
        {
            SpecializedLocalizer locl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            var expanderGroup = new ExpanderGroup(@"HierarchicalListDiagram");
            expanderGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "HierarchicalListDiagram");
            expanderGroup.Style = ButtonListStyle.LargeIconsWithText;
            // The hierarchical groups use UniversalConnectorTool under the label Connector,
            // instead of the block connector the pie, radial, cycle and bending process groups
            // add, though N stays the shortcut.
            AddToolButton(expanderGroup, locl.Get("Hierarchical List Container", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), InfographicToolCatalog.HierarchicalListContainerTool, Keys.C);
            AddToolButton(expanderGroup, locl.Get("Block", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), InfographicToolCatalog.BlockTool, Keys.B);
            AddToolButton(expanderGroup, locl.Get("Connector", true), SvgIcon.FromBytes(Resources.Properties.Resources.Connector), DrawingToolCatalog.UniversalConnectorTool, Keys.N);
            return expanderGroup;
        }

        /// <summary>
        /// Returns the hierarchy diagram expander toolbar group
        /// </summary>
        /// <returns>The hierarchy diagram expander toolbar group</returns>
        private ExpanderGroup GetHierarchyDiagramToolGroup()
        {
            SpecializedLocalizer locl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            var expanderGroup = new ExpanderGroup(@"HierarchyDiagram");
            expanderGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "HierarchyDiagram");
            expanderGroup.Style = ButtonListStyle.LargeIconsWithText;
            // Like the hierarchical list group, the tree group pairs its container with BlockTool
            // and the universal connector. Only the identifier, title key, container label and
            // container tool differ between the two.
            AddToolButton(expanderGroup, locl.Get("Tree Container", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), InfographicToolCatalog.TreeContainerTool, Keys.C);
            AddToolButton(expanderGroup, locl.Get("Block", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), InfographicToolCatalog.BlockTool, Keys.B);
            AddToolButton(expanderGroup, locl.Get("Connector", true), SvgIcon.FromBytes(Resources.Properties.Resources.Connector), DrawingToolCatalog.UniversalConnectorTool, Keys.N);
            // The group is returned without being added anywhere, so attaching it to the toolbox
            // is left to the caller.
            return expanderGroup;
        }
    }
}
