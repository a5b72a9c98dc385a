/*
 * Defines three Data Vault tool definitions. All are ToolType.Box and all are tied to
 * ConcreteErdEntity, so the hub, satellite and link tools differ only in their tool class,
 * identifier and the stereotype their parameters carry.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.Catalogs
{
    public class DataVaultToolCatalog : ToolCatalog
    {

        /// <summary>
        /// The hub gets an empty ToolParameters with no stereotype set, unlike the satellite and
        /// link entries.
        /// </summary>
        public static readonly ToolDefinition HubTool = new ToolDefinition(Default,
                    "Datavault.Hub",
                    ToolType.Box,
                    (x) => { return new ElleRen.Core.Diagramming.Tools.DataVault.DvHubTool(x, HubTool, new ToolParameters()); },
                    typeof(ElleRen.Core.DiagramItems.Erd.ConcreteErdEntity),
                    null, 1000);

        /// <summary>
        /// The string "satellite" becomes a Stereotype through an explicit cast, and each
        /// invocation builds a fresh parameters object.
        /// </summary>
        public static readonly ToolDefinition SatelliteTool = new ToolDefinition(Default,
                    "Datavault.Satellite",
                    ToolType.Box,
                    (x) => { return new ElleRen.Core.Diagramming.Tools.DataVault.DvSatelliteTool(x, SatelliteTool, new ToolParameters() { Stereotype = (Stereotype)"satellite" }); },
                    typeof(ElleRen.Core.DiagramItems.Erd.ConcreteErdEntity),
                    null, 950);

        /// <summary>
        /// The link tool is also an ERD entity box; only the "link" stereotype and the DvLinkTool
        /// class set it apart from the satellite.
        /// </summary>
        public static readonly ToolDefinition LinkTool = new ToolDefinition(Default,
                    "Datavault.Link",
                    ToolType.Box,
                    (x) => { return new ElleRen.Core.Diagramming.Tools.DataVault.DvLinkTool(x, LinkTool, new ToolParameters() { Stereotype = (Stereotype)"link" }); },
                    typeof(ElleRen.Core.DiagramItems.Erd.ConcreteErdEntity),
                    null, 920);

    }
}
