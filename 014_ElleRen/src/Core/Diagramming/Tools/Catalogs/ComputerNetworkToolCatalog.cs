/*
 * Registers seventeen computer network shapes as static ToolDefinition fields. Each entry pairs a
 * string identifier with the Box tool type, a factory that builds the matching tool, and the
 * diagram item type that tool produces. Every entry passes the catalog-wide Default from
 * ToolCatalog as its first argument. The ordinals are all distinct within this catalog and run
 * from 520 for the cell phone up to 1000 for the server.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.ComputerNetwork;
using ElleRen.Core.DiagramItems.ComputerNetwork;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// The class holds no instance state. Its definitions are static readonly, so each is built once,
/// in declaration order, when the class's static fields are initialized.
/// </summary>
public class ComputerNetworkToolCatalog : ToolCatalog
{
    /// <summary>
    /// The factory refers to CellPhoneTool, the field being assigned here. This compiles and works
    /// because the lambda reads the field only when it is invoked, after initialization has stored
    /// the definition. Each tool it creates therefore receives this same definition.
    /// </summary>
    public static readonly ToolDefinition CellPhoneTool = new(
        Default,
        "ComputerNetwork.CellPhone",
        ToolType.Box,
        x => new CellPhoneTool(x, CellPhoneTool, new ToolParameters()),
        typeof(ConcreteCellPhone),
        ordinal: 520);

    /// <summary>
    /// Each call to the factory builds a fresh ToolParameters, so tools made from the same
    /// definition never share a parameters object.
    /// </summary>
    public static readonly ToolDefinition CloudTool = new(
        Default,
        "ComputerNetwork.Cloud",
        ToolType.Box,
        x => new CloudTool(x, CloudTool, new ToolParameters()),
        typeof(ConcreteCloud),
        ordinal: 920);

    public static readonly ToolDefinition ComputerTool = new(
        Default,
        "ComputerNetwork.Computer",
        ToolType.Box,
        x => new ComputerTool(x, ComputerTool, new ToolParameters()),
        typeof(ConcreteComputer),
        ordinal: 940);

    /// <summary>
    /// Ordinal 620 sits between the layer's 580 and the printer's 650 in this catalog's numbering.
    /// </summary>
    public static readonly ToolDefinition ClusterTool = new(
        Default,
        "ComputerNetwork.Cluster",
        ToolType.Box,
        x => new ClusterTool(x, ClusterTool, new ToolParameters()),
        typeof(ConcreteCluster),
        ordinal: 620);

    public static readonly ToolDefinition DatabaseTool = new(
        Default,
        "ComputerNetwork.Database",
        ToolType.Box,
        x => new DatabaseTool(x, DatabaseTool, new ToolParameters()),
        typeof(ConcreteDatabase),
        ordinal: 880);

    public static readonly ToolDefinition InternetTool = new(
        Default,
        "ComputerNetwork.Internet",
        ToolType.Box,
        x => new InternetTool(x, InternetTool, new ToolParameters()),
        typeof(ConcreteInternet),
        ordinal: 900);

    public static readonly ToolDefinition FirewallTool = new(
        Default,
        "ComputerNetwork.Firewall",
        ToolType.Box,
        x => new FirewallTool(x, FirewallTool, new ToolParameters()),
        typeof(ConcreteFirewall),
        ordinal: 860);

    public static readonly ToolDefinition LayerTool = new(
        Default,
        "ComputerNetwork.Layer",
        ToolType.Box,
        x => new LayerTool(x, LayerTool, new ToolParameters()),
        typeof(ConcreteLayer),
        ordinal: 580);

    public static readonly ToolDefinition NotebookTool = new(
        Default,
        "ComputerNetwork.Notebook",
        ToolType.Box,
        x => new NotebookTool(x, NotebookTool, new ToolParameters()),
        typeof(ConcreteNotebook),
        ordinal: 820);

    public static readonly ToolDefinition PrinterTool = new(
        Default,
        "ComputerNetwork.Printer",
        ToolType.Box,
        x => new PrinterTool(x, PrinterTool, new ToolParameters()),
        typeof(ConcretePrinter),
        ordinal: 650);

    public static readonly ToolDefinition RouterTool = new(
        Default,
        "ComputerNetwork.Router",
        ToolType.Box,
        x => new RouterTool(x, RouterTool, new ToolParameters()),
        typeof(ConcreteRouter),
        ordinal: 980);

    /// <summary>
    /// The server has the highest ordinal here, 1000, the same value the concurrency task and the
    /// CRC card use in their catalogs.
    /// </summary>
    public static readonly ToolDefinition ServerTool = new(
        Default,
        "ComputerNetwork.Server",
        ToolType.Box,
        x => new ServerTool(x, ServerTool, new ToolParameters()),
        typeof(ConcreteServer),
        ordinal: 1000);

    public static readonly ToolDefinition SmartPhoneTool = new(
        Default,
        "ComputerNetwork.SmartPhone",
        ToolType.Box,
        x => new SmartPhoneTool(x, SmartPhoneTool, new ToolParameters()),
        typeof(ConcreteSmartPhone),
        ordinal: 760);

    public static readonly ToolDefinition SwitchTool = new(
        Default,
        "ComputerNetwork.Switch",
        ToolType.Box,
        x => new SwitchTool(x, SwitchTool, new ToolParameters()),
        typeof(ConcreteSwitch),
        ordinal: 960);

    public static readonly ToolDefinition TabletTool = new(
        Default,
        "ComputerNetwork.Tablet",
        ToolType.Box,
        x => new TabletTool(x, TabletTool, new ToolParameters()),
        typeof(ConcreteTablet),
        ordinal: 700);

    public static readonly ToolDefinition UserTool = new(
        Default,
        "ComputerNetwork.User",
        ToolType.Box,
        x => new UserTool(x, UserTool, new ToolParameters()),
        typeof(ConcreteUser),
        ordinal: 840);

    /// <summary>
    /// To add an entry, repeat this shape: an identifier under the ComputerNetwork prefix, a
    /// factory that passes its own field back, an item type, and an ordinal not yet used here.
    /// </summary>
    public static readonly ToolDefinition WifiRouterTool = new(
        Default,
        "ComputerNetwork.WifiRouter",
        ToolType.Box,
        x => new WifiRouterTool(x, WifiRouterTool, new ToolParameters()),
        typeof(ConcreteWifiRouter),
        ordinal: 800);
}
