/*
 * Tool that creates a satellite table for a data-vault diagram on top of an ERD entity. The base
 * tool builds the entity, then this override prefixes its name with "s_", tags it with the
 * "satellite" stereotype and adds five columns in a fixed order. The key is composite: the hub
 * hash key plus the load timestamp, so one hub key can hold many rows over time. The string
 * columns are sized 64.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Erd;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.DataVault;

public class DvSatelliteTool : ErdEntityTool
{
    public DvSatelliteTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {
    }

    public override ConcreteErdEntity CreateNewErdEntity()
    {
        var entity = base.CreateNewErdEntity();

        // Unlike the link tool, the satellite does not put the bare name into any column; the hub
        // key is always named "hk_hub".
        var originalName = entity.Name;
        entity.Name = "s_" + originalName;
        entity.AddStereotype((Stereotype)"satellite");

        var hk = new ErdEntityAttribute
        {
            Name = "hk_hub",
            Type = this.Canvas.Project.TypeManager.GetTypeByCommonId(CommonType.String),
            IsPrimaryKey = true,
            IsNullable = false,
            TypeSize = "64"
        };
        entity.ModelElement.AddAttribute(hk);

        // Making the load timestamp a second primary key column lets the same hub key repeat once
        // per load.
        var loadDate = new ErdEntityAttribute
        {
            Name = "load_date_ts",
            Type = this.Canvas.Project.TypeManager.GetTypeByCommonId(CommonType.DateTime),
            IsPrimaryKey = true,
            IsNullable = false
        };
        entity.ModelElement.AddAttribute(loadDate);

        // hash_diff is a non-key string column, non-nullable and sized 64 like the hash keys.
        var hashDiff = new ErdEntityAttribute
        {
            Name = "hash_diff",
            Type = this.Canvas.Project.TypeManager.GetTypeByCommonId(CommonType.String),
            IsPrimaryKey = false,
            IsNullable = false,
            TypeSize = "64"
        };
        entity.ModelElement.AddAttribute(hashDiff);

        var recordSource = new ErdEntityAttribute
        {
            Name = "record_source",
            Type = this.Canvas.Project.TypeManager.GetTypeByCommonId(CommonType.String),
            IsPrimaryKey = false,
            IsNullable = false,
            TypeSize = "64"
        };
        entity.ModelElement.AddAttribute(recordSource);

        // This is the only nullable column, and the only one of the five created with IsNullable
        // set to true.
        var endDate = new ErdEntityAttribute
        {
            Name = "load_end_date_ts",
            Type = this.Canvas.Project.TypeManager.GetTypeByCommonId(CommonType.DateTime),
            IsPrimaryKey = false,
            IsNullable = true
        };
        entity.ModelElement.AddAttribute(endDate);

        return entity;
    }
}
