/*
 * Diagram node for an occurrence definition whose persistence methods pass straight through to the
 * definition-node base, so it saves and loads exactly what the base does.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
namespace ElleRen.Core.DiagramItems.SysML2;
public class ConcreteSysMLOccurrenceDefinition : ConcreteSysMLDefinitionNode<SysMLOccurrenceDefinition>
{
    #region Constructors
    protected ConcreteSysMLOccurrenceDefinition() : base()
    {
    }
    public ConcreteSysMLOccurrenceDefinition(SysMLOccurrenceDefinition item) : base(item)
    {
    }
    public ConcreteSysMLOccurrenceDefinition(SysMLOccurrenceDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
    #endregion

    #region Persistence/loading/Saving
    /// <summary>
    /// Only the base details are loaded; there are no extra attributes.
    /// </summary>
    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
        base.LoadItemDetails(reader, elem);
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
        base.SaveDetails(xw);
    }
    #endregion
}
