/*
 * Holds one language's parsing settings: its name, case sensitivity, comment syntax and a table of
 * block definitions keyed by unit type.
 */
using System.Collections.Generic;
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using UnitType = ElleRen.Core.SourceCodeParsing.EnhancedParser.UnitType;

namespace ElleRen.Core.SourceCodeParsing.Definitions;

public class SourceCodeLanguageDefinition
{
    private string name;
    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    /// <summary>
    /// Fixed at construction, since the property has no setter.
    /// </summary>
    private bool isBodyDefinition;
    public bool IsBodyDefinition
    {
        get { return isBodyDefinition; }
    }

    private bool isCaseInsensitive;
    public bool IsCaseInsensitive
    {
        get { return isCaseInsensitive; }
        set { isCaseInsensitive = value; }
    }

    /// <summary>
    /// Starts as a fresh instance, so readers get an object unless the setter assigns null.
    /// </summary>
    private CommentDefinition commentDefinition = new CommentDefinition();
    public CommentDefinition CommentDefinition
    {
        get { return commentDefinition; }
        set { commentDefinition = value; }
    }

    private Dictionary<UnitType, BlockDefinition> definitions = new Dictionary<UnitType, BlockDefinition>();
    public Dictionary<UnitType, BlockDefinition> Definitions
    {
        get { return definitions; }
        set { definitions = value; }
    }

    public SourceCodeLanguageDefinition(string name, bool isBodyDefinition = false)
    {
        this.name = name;
        this.isBodyDefinition = isBodyDefinition;
    }

    public void Add(BlockDefinition blockDef)
    {
        // Dictionary.Add throws ArgumentException when a block with the same Type is already
        // registered, so each unit type maps to at most one block.
        definitions.Add(blockDef.Type, blockDef);
    }
}
