/*
 * Thin diagram node for a metadata definition that adds only constructors and takes all drawing
 * and behavior from the definition-node base.
 */
using System.Drawing;
namespace ElleRen.Core.DiagramItems.SysML2;
public class ConcreteSysMLMetadataDefinition : ConcreteSysMLDefinitionNode<SysMLMetadataDefinition>
{
    #region Constructors
    public ConcreteSysMLMetadataDefinition() : base()
    {
    }

    public ConcreteSysMLMetadataDefinition(SysMLMetadataDefinition item) : base(item)
    {
    }
    public ConcreteSysMLMetadataDefinition(SysMLMetadataDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
    #endregion
}
