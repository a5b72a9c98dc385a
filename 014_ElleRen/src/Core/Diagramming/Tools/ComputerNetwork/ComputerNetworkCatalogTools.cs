// The tools that ComputerNetworkToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.ComputerNetwork;

namespace ElleRen.Core.Diagramming.Tools.ComputerNetwork;

/// <summary>
/// CellPhoneTool passes its three constructor arguments unchanged to the base and adds only the
/// factory lambda. The lambda builds a CellPhone from whatever project and name it is handed, and
/// ConcreteCellPhone is the diagram-side type the base works with.
/// </summary>
public class CellPhoneTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteCellPhone, CellPhone>(canvas, definition, parameters, (project, name) => new CellPhone(project, name));

/// <summary>
/// Same pattern as the other tools here: the first type argument is the concrete diagram element
/// and the second is the model element the lambda constructs.
/// </summary>
public class CloudTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteCloud, Cloud>(canvas, definition, parameters, (project, name) => new Cloud(project, name));

/// <summary>
/// The factory only constructs the Computer. There is no Prepare override here, so nothing else is
/// set on the new element.
/// </summary>
public class ComputerTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteComputer, Computer>(canvas, definition, parameters, (project, name) => new Computer(project, name));

/// <summary>
/// Every tool in this namespace derives from ModelEntityTool, and none from ModelRelationTool.
/// </summary>
public class ClusterTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteCluster, Cluster>(canvas, definition, parameters, (project, name) => new Cluster(project, name));

/// <summary>
/// Database is written with its full global:: path in both the type argument and the lambda. That
/// way the name cannot bind to any other type called Database that is visible from this namespace.
/// </summary>
public class DatabaseTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteDatabase, global::ElleRen.Core.DiagramItems.ComputerNetwork.Database>(canvas, definition, parameters, (project, name) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.Database(project, name));

/// <summary>
/// The Internet factory takes the same two arguments as the others and returns a new model element
/// with no extra setup.
/// </summary>
public class InternetTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteInternet, Internet>(canvas, definition, parameters, (project, name) => new Internet(project, name));

/// <summary>
/// The Firewall tool adds no members beyond the factory it hands to the base.
/// </summary>
public class FirewallTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteFirewall, Firewall>(canvas, definition, parameters, (project, name) => new Firewall(project, name));

/// <summary>
/// This LayerTool is in the ComputerNetwork namespace and builds this namespace's Layer. The layer
/// diagram declares its own LayerTool with the same name, and only the namespace tells the two
/// apart.
/// </summary>
public class LayerTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteLayer, Layer>(canvas, definition, parameters, (project, name) => new Layer(project, name));

/// <summary>
/// The Notebook factory constructs the model element only.
/// </summary>
public class NotebookTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteNotebook, Notebook>(canvas, definition, parameters, (project, name) => new Notebook(project, name));

/// <summary>
/// The Printer tool adds nothing beyond the generic base and its factory.
/// </summary>
public class PrinterTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcretePrinter, Printer>(canvas, definition, parameters, (project, name) => new Printer(project, name));

/// <summary>
/// The Router and WifiRouter tools are separate, each with its own concrete and model types.
/// </summary>
public class RouterTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteRouter, Router>(canvas, definition, parameters, (project, name) => new Router(project, name));

/// <summary>
/// The Server factory returns a new Server built from the project and name it receives.
/// </summary>
public class ServerTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteServer, Server>(canvas, definition, parameters, (project, name) => new Server(project, name));

/// <summary>
/// SmartPhone is distinct from CellPhone: each has its own model type and its own tool.
/// </summary>
public class SmartPhoneTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSmartPhone, SmartPhone>(canvas, definition, parameters, (project, name) => new SmartPhone(project, name));

/// <summary>
/// The Switch tool adds nothing beyond its factory.
/// </summary>
public class SwitchTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSwitch, Switch>(canvas, definition, parameters, (project, name) => new Switch(project, name));

/// <summary>
/// The Tablet factory constructs the model element only.
/// </summary>
public class TabletTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteTablet, Tablet>(canvas, definition, parameters, (project, name) => new Tablet(project, name));

/// <summary>
/// The User factory returns a new User for the given project and name.
/// </summary>
public class UserTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteUser, User>(canvas, definition, parameters, (project, name) => new User(project, name));

/// <summary>
/// The WifiRouter tool has its own pair of types, separate from Router.
/// </summary>
public class WifiRouterTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteWifiRouter, WifiRouter>(canvas, definition, parameters, (project, name) => new WifiRouter(project, name));
