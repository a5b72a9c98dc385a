/*
 * Defines the tutorial diagram's tools as static ToolDefinition entries. Each entry has an
 * identifier string, a tool type, a factory that builds the tool and passes it its own definition,
 * the item type it creates and a display priority. Nine entries are Box tools, and ConnectedLabel
 * and RibbonConnector are Relationship tools. Every factory creates a new ToolParameters on each
 * call.
 */
namespace ElleRen.Core.Diagramming.Tools.Catalogs;

using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Tutorial;
using ElleRen.Core.DiagramItems.Tutorials;

public  class TutorialToolCatalog : ToolCatalog
{
    /// <summary>
    /// Holds no instance state, because the definitions are static fields.
    /// </summary>
    public TutorialToolCatalog()
    {
    }
    
    /// <summary>
    /// The factory reads the LabelTool field only when it runs, by which time the field holds this
    /// definition. Each entry below uses the same pattern.
    /// </summary>
    public static readonly ToolDefinition LabelTool = new ToolDefinition(Default, "Tutorial.Label", ToolType.Box, 
        x => new LabelTool(x, @LabelTool, new ToolParameters()), 
        typeof(ConcreteLabel),null, ToolDefinition.DefaultDisplayPriority * 10);

    /// <summary>
    /// The double product is cast to int, which truncates it. For example, if
    /// DefaultDisplayPriority were 7, then 7 * 9.6 is 67.2 and the stored priority is 67. It sits
    /// above Selection's * 9 + 40 only while DefaultDisplayPriority exceeds about 66.
    /// </summary>
    public static readonly ToolDefinition ConnectedLabelTool = new ToolDefinition(Default, "Tutorial.ConnectedLabel", ToolType.Relationship, 
        x => new ConnectedLabelTool(x, @ConnectedLabelTool, new ToolParameters()), 
        typeof(ConcreteConnectedLabel), null, (int)(ToolDefinition.DefaultDisplayPriority * 9.6));
         
    /// <summary>
    /// The * 9 group ranks by offset: Selection +40, Cursor +20, Picture 0, Key -20, Hand -40, Tag
    /// -80. Picture is declared after Tag, so field order does not set the ranking.
    /// </summary>
    public static readonly ToolDefinition SelectionTool = new ToolDefinition(Default, "Tutorial.Selection", ToolType.Box, 
        x => new SelectionTool(x, @SelectionTool, new ToolParameters()),
        typeof(ConcreteSelection),null, ToolDefinition.DefaultDisplayPriority * 9 + 40);
         
    public static readonly ToolDefinition CursorTool = new ToolDefinition(Default, "Tutorial.Cursor", ToolType.Box, 
        x => new CursorTool(x, @CursorTool, new ToolParameters()), 
        typeof(ConcreteCursor), null, ToolDefinition.DefaultDisplayPriority * 9 + 20);
            
    public static readonly ToolDefinition KeyTool = new ToolDefinition(Default, "Tutorial.Key", ToolType.Box, 
        x => new KeyTool(x, @KeyTool, new ToolParameters()), 
        typeof(ConcreteShortcutKey),null, ToolDefinition.DefaultDisplayPriority * 9 - 20);
            
    public static readonly ToolDefinition HandTool = new ToolDefinition(Default, "Tutorial.Hand", ToolType.Box, 
        x => new HandTool(x, @HandTool, new ToolParameters()), 
        typeof(ConcreteHand),null, ToolDefinition.DefaultDisplayPriority * 9 - 40);
                
    public static readonly ToolDefinition WaitTool = new ToolDefinition(Default, "Tutorial.Wait", ToolType.Box, 
        x => new WaitTool(x, @WaitTool, new ToolParameters()), 
        typeof(ConcreteWait),null, ToolDefinition.DefaultDisplayPriority * 8 - 40);
         
    public static readonly ToolDefinition StylusTool = new ToolDefinition(Default, "Tutorial.Stylus", ToolType.Box, 
        x => new StylusTool(x, @StylusTool, new ToolParameters()), 
        typeof(ConcreteStylus),null, ToolDefinition.DefaultDisplayPriority * 8 - 60);
    public static readonly ToolDefinition TagTool = new ToolDefinition(Default, "Tutorial.Tag", ToolType.Box, 
        x => new TagTool(x, @TagTool, new ToolParameters()), 
        typeof(ConcreteTag), null, ToolDefinition.DefaultDisplayPriority * 9 - 80);
    public static readonly ToolDefinition PictureTool = new ToolDefinition(Default, "Tutorial.Picture", ToolType.Box, 
        x => new PictureTool(x, @PictureTool, new ToolParameters()), 
        typeof(ConcretePicture),null, ToolDefinition.DefaultDisplayPriority * 9);
         
    /// <summary>
    /// Together with Wait at * 8 - 40 and Stylus at * 8 - 60, this entry forms the * 8 group.
    /// Because these values sit below every * 9 offset, DefaultDisplayPriority must exceed 80 for
    /// the two groups not to overlap.
    /// </summary>
    public static readonly ToolDefinition RibbonConnectorTool = new ToolDefinition(Default, "Tutorial.RibbonConnector", ToolType.Relationship, 
        x => new RibbonConnectorTool(x, @RibbonConnectorTool, new ToolParameters()), 
        typeof(ConcreteRibbonConnector), null, ToolDefinition.DefaultDisplayPriority * 8);
}
