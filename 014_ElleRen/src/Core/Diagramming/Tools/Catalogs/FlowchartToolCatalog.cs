/*
 * Declares the flowchart toolbox as static ToolDefinition fields. Each field pairs a key, a
 * ToolType, a factory that builds a tool from its argument x, a concrete item type and a number.
 * The first eleven entries build dedicated tool classes from the Tools.Flowchart namespace, and
 * the twenty after them build the generic ModelEntityTool with a (p, n) lambda that constructs the
 * model item. Every factory passes its own field back into the tool it makes, so each tool holds
 * the definition that created it. The numbers fall in declaration order, by 20 from 1000 to 800
 * and then by 10 from 790 to 600.
 */
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.Diagramming.Tools.Flowchart;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the flowchart, with keys prefixed "Flowchart.", in the order of the toolbox.
/// </summary>
public class FlowchartToolCatalog : ToolCatalog
{
    /// <summary>
    /// After new, the identifier StartEndSymbolTool resolves to the tool class from
    /// Tools.Flowchart, because a type-name lookup skips fields. As the second argument it resolves
    /// to this field, so renaming one leaves the other unchanged. The lambda reads the field only
    /// when the factory is invoked, and the static initializer has assigned it by then. A call made
    /// inside the ToolDefinition constructor itself would still see null.
    /// </summary>
    public static readonly ToolDefinition StartEndSymbolTool = new(Default, "Flowchart.StartEndSymbol", ToolType.Box,
        x => new StartEndSymbolTool(x, StartEndSymbolTool, new ToolParameters()), typeof(ConcreteStartEndSymbol), 1000);

    /// <summary>
    /// ConcreteProcess here is the flowchart type from DiagramItems.Flowchart, brought in by the
    /// using directive. The infographic catalog builds a different Process type that lives in
    /// DiagramItems.Infographic.
    /// </summary>
    public static readonly ToolDefinition ProcessTool = new(Default, "Flowchart.Process", ToolType.Box,
        x => new ProcessTool(x, ProcessTool, new ToolParameters()), typeof(ConcreteProcess), 980);

    /// <summary>
    /// The 20-point gaps in this first run leave free integers between neighbours. For example, an
    /// entry placed between Process (980) and Decision (960) could take 970 and keep the descent
    /// strict without renumbering.
    /// </summary>
    public static readonly ToolDefinition DecisionTool = new(Default, "Flowchart.Decision", ToolType.Box,
        x => new DecisionTool(x, DecisionTool, new ToolParameters()), typeof(ConcreteDecision), 960);

    /// <summary>
    /// Same shape as the entries above: a dedicated tool class, a fresh ToolParameters for each
    /// created tool and the Box type.
    /// </summary>
    public static readonly ToolDefinition DataTool = new(Default, "Flowchart.Data", ToolType.Box,
        x => new DataTool(x, DataTool, new ToolParameters()), typeof(ConcreteData), 940);

    public static readonly ToolDefinition DocumentTool = new(Default, "Flowchart.Document", ToolType.Box,
        x => new DocumentTool(x, DocumentTool, new ToolParameters()), typeof(ConcreteDocument), 920);

    /// <summary>
    /// PredefinedProcessTool and ProcessTool are separate definitions with separate tool classes
    /// and concrete types, even though one key extends the other.
    /// </summary>
    public static readonly ToolDefinition PredefinedProcessTool = new(Default, "Flowchart.PredefinedProcess", ToolType.Box,
        x => new PredefinedProcessTool(x, PredefinedProcessTool, new ToolParameters()), typeof(ConcretePredefinedProcess), 900);

    /// <summary>
    /// StoredData (880), InternalStorage (860) and DirectData (840) each get their own tool class;
    /// none of them shares an item type with the later Database or OfflineStorage entries.
    /// </summary>
    public static readonly ToolDefinition StoredDataTool = new(Default, "Flowchart.StoredData", ToolType.Box,
        x => new StoredDataTool(x, StoredDataTool, new ToolParameters()), typeof(ConcreteStoredData), 880);

    public static readonly ToolDefinition InternalStorageTool = new(Default, "Flowchart.InternalStorage", ToolType.Box,
        x => new InternalStorageTool(x, InternalStorageTool, new ToolParameters()), typeof(ConcreteInternalStorage), 860);

    public static readonly ToolDefinition DirectDataTool = new(Default, "Flowchart.DirectData", ToolType.Box,
        x => new DirectDataTool(x, DirectDataTool, new ToolParameters()), typeof(ConcreteDirectData), 840);

    /// <summary>
    /// UserInput uses a dedicated tool class, while UserOperation at the end of the catalog uses
    /// the generic ModelEntityTool; the two build different item types.
    /// </summary>
    public static readonly ToolDefinition UserInputTool = new(Default, "Flowchart.UserInput", ToolType.Box,
        x => new UserInputTool(x, UserInputTool, new ToolParameters()), typeof(ConcreteUserInput), 820);

    /// <summary>
    /// The only Relationship entry in this catalog; every other entry is Box. It takes 800, the
    /// last value of the 20-point run, so the next entry begins the 10-point run at 790.
    /// </summary>
    public static readonly ToolDefinition FlowTool = new(Default, "Flowchart.Flow", ToolType.Relationship,
        x => new FlowTool(x, FlowTool, new ToolParameters()), typeof(ConcreteFlow), 800);

    /// <summary>
    /// From here on, every entry builds ModelEntityTool&lt;ConcreteX, X&gt;, and its last argument
    /// (p, n) =&gt; new X(p, n) constructs the model item. The typeof argument always equals the
    /// first generic argument, so a new entry of this form should name the same Concrete type in
    /// both places. The global:: paths resolve to the same DiagramItems.Flowchart types the using
    /// directive imports.
    /// </summary>
    public static readonly ToolDefinition AlternateProcessTool = new(Default, "Flowchart.AlternateProcess", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteAlternateProcess, global::ElleRen.Core.DiagramItems.Flowchart.AlternateProcess>(x, AlternateProcessTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.AlternateProcess(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteAlternateProcess), 790);

    /// <summary>
    /// Card and Collate follow the generic pattern with their own item types, at 780 and 770.
    /// </summary>
    public static readonly ToolDefinition CardTool = new(Default, "Flowchart.Card", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteCard, global::ElleRen.Core.DiagramItems.Flowchart.Card>(x, CardTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.Card(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteCard), 780);

    public static readonly ToolDefinition CollateTool = new(Default, "Flowchart.Collate", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteCollate, global::ElleRen.Core.DiagramItems.Flowchart.Collate>(x, CollateTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.Collate(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteCollate), 770);

    /// <summary>
    /// Shares its field name with Idef0ToolCatalog.ConnectorTool, but the two are separate
    /// definitions. This one is a Box keyed Flowchart.Connector; the IDEF0 one is a Relationship
    /// keyed Idef0.Connector. Code outside either class must therefore qualify the name with the
    /// catalog class.
    /// </summary>
    public static readonly ToolDefinition ConnectorTool = new(Default, "Flowchart.Connector", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteConnector, global::ElleRen.Core.DiagramItems.Flowchart.Connector>(x, ConnectorTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.Connector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteConnector), 760);

    /// <summary>
    /// Database builds its own item type and is unrelated to StoredDataTool, which uses a dedicated
    /// tool class.
    /// </summary>
    public static readonly ToolDefinition DatabaseTool = new(Default, "Flowchart.Database", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteDatabase, global::ElleRen.Core.DiagramItems.Flowchart.Database>(x, DatabaseTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.Database(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteDatabase), 750);

    /// <summary>
    /// Delay and Display are adjacent at 740 and 730, each with a plain ToolParameters created per
    /// tool.
    /// </summary>
    public static readonly ToolDefinition DelayTool = new(Default, "Flowchart.Delay", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteDelay, global::ElleRen.Core.DiagramItems.Flowchart.Delay>(x, DelayTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.Delay(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteDelay), 740);

    public static readonly ToolDefinition DisplayTool = new(Default, "Flowchart.Display", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteDisplay, global::ElleRen.Core.DiagramItems.Flowchart.Display>(x, DisplayTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.Display(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteDisplay), 730);

    public static readonly ToolDefinition ExtractTool = new(Default, "Flowchart.Extract", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteExtract, global::ElleRen.Core.DiagramItems.Flowchart.Extract>(x, ExtractTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.Extract(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteExtract), 720);

    /// <summary>
    /// Extract (720) and Merge (710) are distinct generic entries; nothing here links their items.
    /// </summary>
    public static readonly ToolDefinition MergeTool = new(Default, "Flowchart.Merge", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteMerge, global::ElleRen.Core.DiagramItems.Flowchart.Merge>(x, MergeTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.Merge(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteMerge), 710);

    /// <summary>
    /// MultiDocument builds its own item type through the generic tool, whereas DocumentTool above
    /// uses a dedicated class.
    /// </summary>
    public static readonly ToolDefinition MultiDocumentTool = new(Default, "Flowchart.MultiDocument", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteMultiDocument, global::ElleRen.Core.DiagramItems.Flowchart.MultiDocument>(x, MultiDocumentTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.MultiDocument(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteMultiDocument), 700);

    /// <summary>
    /// OffPageConnector is a separate item type from Connector (760), and both are Box entries.
    /// </summary>
    public static readonly ToolDefinition OffPageConnectorTool = new(Default, "Flowchart.OffPageConnector", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteOffPageConnector, global::ElleRen.Core.DiagramItems.Flowchart.OffPageConnector>(x, OffPageConnectorTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.OffPageConnector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteOffPageConnector), 690);

    public static readonly ToolDefinition OfflineStorageTool = new(Default, "Flowchart.OfflineStorage", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteOfflineStorage, global::ElleRen.Core.DiagramItems.Flowchart.OfflineStorage>(x, OfflineStorageTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.OfflineStorage(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteOfflineStorage), 680);

    /// <summary>
    /// OrJunction (670) and SummingJunction (630) are separate generic entries with no shared item
    /// type.
    /// </summary>
    public static readonly ToolDefinition OrJunctionTool = new(Default, "Flowchart.OrJunction", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteOrJunction, global::ElleRen.Core.DiagramItems.Flowchart.OrJunction>(x, OrJunctionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.OrJunction(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteOrJunction), 670);

    public static readonly ToolDefinition PreparationTool = new(Default, "Flowchart.Preparation", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcretePreparation, global::ElleRen.Core.DiagramItems.Flowchart.Preparation>(x, PreparationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.Preparation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcretePreparation), 660);

    /// <summary>
    /// SequentialAccess takes 650 in the descending run; its factory passes the (p, n) pair
    /// straight to the item constructor.
    /// </summary>
    public static readonly ToolDefinition SequentialAccessTool = new(Default, "Flowchart.SequentialAccess", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteSequentialAccess, global::ElleRen.Core.DiagramItems.Flowchart.SequentialAccess>(x, SequentialAccessTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.SequentialAccess(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteSequentialAccess), 650);

    public static readonly ToolDefinition SortTool = new(Default, "Flowchart.Sort", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteSort, global::ElleRen.Core.DiagramItems.Flowchart.Sort>(x, SortTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.Sort(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteSort), 640);

    public static readonly ToolDefinition SummingJunctionTool = new(Default, "Flowchart.SummingJunction", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteSummingJunction, global::ElleRen.Core.DiagramItems.Flowchart.SummingJunction>(x, SummingJunctionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.SummingJunction(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteSummingJunction), 630);

    /// <summary>
    /// Swimlane is still a Box tool built by ModelEntityTool, like the other generic entries.
    /// </summary>
    public static readonly ToolDefinition SwimlaneTool = new(Default, "Flowchart.Swimlane", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteSwimlane, global::ElleRen.Core.DiagramItems.Flowchart.Swimlane>(x, SwimlaneTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.Swimlane(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteSwimlane), 620);

    public static readonly ToolDefinition TransferTool = new(Default, "Flowchart.Transfer", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteTransfer, global::ElleRen.Core.DiagramItems.Flowchart.Transfer>(x, TransferTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.Transfer(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteTransfer), 610);

    /// <summary>
    /// The last entry takes 600 and ends the 10-point run; an entry appended after it needs a value
    /// below 600 to keep the numbers descending.
    /// </summary>
    public static readonly ToolDefinition UserOperationTool = new(Default, "Flowchart.UserOperation", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteUserOperation, global::ElleRen.Core.DiagramItems.Flowchart.UserOperation>(x, UserOperationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Flowchart.UserOperation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Flowchart.ConcreteUserOperation), 600);
}
