/*
 * Tool that creates a link table for a data-vault diagram on top of an ERD entity. The base tool
 * builds the entity, then this override prefixes its name, tags it with the "link" stereotype and
 * adds five columns in a fixed order. These are the link's own hash key, two hub hash keys, a load
 * timestamp and a record source. Every string column is sized 64 and no column is nullable.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Erd;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.DataVault;

public class DvLinkTool : ErdEntityTool
{
    public DvLinkTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {
    }

    public override ConcreteErdEntity CreateNewErdEntity()
    {
        var entity = base.CreateNewErdEntity();

        // The name is read before the rename so that the key uses the bare name: a base name
        // "Order" gives table "l_Order" and key "hk_Order".
        var originalName = entity.Name;
        entity.Name = "l_" + originalName;
        entity.AddStereotype((Stereotype)"link");

        // This hash key is the only primary key column, so the link is identified by one column.
        var hk = new ErdEntityAttribute
        {
            Name = "hk_" + originalName,
            Type = this.Canvas.Project.TypeManager.GetTypeByCommonId(CommonType.String),
            IsPrimaryKey = true,
            IsNullable = false,
            TypeSize = "64"
        };
        entity.ModelElement.AddAttribute(hk);

        // The hub key names are fixed rather than derived from the entity name, so every new link
        // gets the same two columns and always exactly two hubs.
        var hk1 = new ErdEntityAttribute
        {
            Name = "hk_hub_1",
            Type = this.Canvas.Project.TypeManager.GetTypeByCommonId(CommonType.String),
            IsPrimaryKey = false,
            IsNullable = false,
            TypeSize = "64"
        };
        entity.ModelElement.AddAttribute(hk1);

        var hk2 = new ErdEntityAttribute
        {
            Name = "hk_hub_2",
            Type = this.Canvas.Project.TypeManager.GetTypeByCommonId(CommonType.String),
            IsPrimaryKey = false,
            IsNullable = false,
            TypeSize = "64"
        };
        entity.ModelElement.AddAttribute(hk2);

        // TypeSize is left unset here because the column uses the DateTime type instead of a sized
        // string.
        var loadDate = new ErdEntityAttribute
        {
            Name = "load_date_ts",
            Type = this.Canvas.Project.TypeManager.GetTypeByCommonId(CommonType.DateTime),
            IsPrimaryKey = false,
            IsNullable = false
        };
        entity.ModelElement.AddAttribute(loadDate);

        var recordSource = new ErdEntityAttribute
        {
            Name = "record_source",
            Type = this.Canvas.Project.TypeManager.GetTypeByCommonId(CommonType.String),
            IsPrimaryKey = false,
            IsNullable = false,
            TypeSize = "64"
        };
        entity.ModelElement.AddAttribute(recordSource);

        return entity;
    }
}
