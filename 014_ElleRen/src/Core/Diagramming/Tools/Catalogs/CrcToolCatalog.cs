/*
 * Registers one CRC card tool, built the same way as the other catalogs, whose factory creates a
 * CrcCardTool for ConcreteCrcCard items.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Crc;
using ElleRen.Core.DiagramItems.Crc;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

public class CrcToolCatalog : ToolCatalog
{
    public static readonly ToolDefinition CrcCardTool = new(
        Default,
        "Crc.Card",
        ToolType.Box,
        x => new CrcCardTool(x, CrcCardTool, new ToolParameters()),
        typeof(ConcreteCrcCard),
        ordinal: 1000);
}
