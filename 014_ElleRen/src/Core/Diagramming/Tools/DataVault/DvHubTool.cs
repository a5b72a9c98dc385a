/*
 * Builds a Data Vault hub entity on top of the ERD entity tool. It takes the entity the base tool
 * creates, prefixes its name with "h_" and tags it with the "hub" stereotype. It then appends four
 * non-nullable columns: two keys derived from the name, load_date_ts and record_source.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Erd;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Diagramming.Tools.DataVault;

public class DvHubTool : ErdEntityTool
{
    public DvHubTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {
    }

    public override ConcreteErdEntity CreateNewErdEntity()
    {
        var result = base.CreateNewErdEntity();

        // The bare name is kept before renaming so the key columns do not carry the "h_" prefix; a
        // base name of "customer" yields entity "h_customer" with columns "hk_customer" and
        // "bk_customer".
        string name = result.Name;
        result.Name = "h_" + name;
        result.AddStereotype((Stereotype)"hub");

        // This is the only primary key column the method adds, a string sized "64".
        var column = new ErdEntityAttribute()
        {
            Name = "hk_" + name,
            Type = Canvas.Project.TypeManager.GetTypeByCommonId(CommonType.String),
            IsPrimaryKey = true,
            IsNullable = false,
            TypeSize = "64"
        };
        result.ModelElement.AddAttribute(column);

        column = new ErdEntityAttribute()
        {
            Name = "bk_" + name,
            Type = Canvas.Project.TypeManager.GetTypeByCommonId(CommonType.String),
            IsPrimaryKey = false,
            IsNullable = false,
            TypeSize = "256"
        };
        result.ModelElement.AddAttribute(column);

        // Unlike the string columns, this DateTime column is given no TypeSize.
        column = new ErdEntityAttribute()
        {
            Name = "load_date_ts",
            Type = Canvas.Project.TypeManager.GetTypeByCommonId(CommonType.DateTime),
            IsPrimaryKey = false,
            IsNullable = false
        };
        result.ModelElement.AddAttribute(column);

        column = new ErdEntityAttribute()
        {
            Name = "record_source",
            Type = Canvas.Project.TypeManager.GetTypeByCommonId(CommonType.String),
            IsPrimaryKey = false,
            IsNullable = false,
            TypeSize = "64"
        };
        result.ModelElement.AddAttribute(column);

        return result;
    }
}
