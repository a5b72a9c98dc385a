/*
 * What a data transformation produces: diagram or model elements, data rows, chart data or
 * enumeration items.
 */
using ElleRen;

namespace ElleRen.Core.Projecting.DynamicData;

public enum DataTransformationActionType
{
    CreateDiagramElements,
    CreateModelElements,
    FillDataRows,
    FillChartData,
    FillEnumerationItems
}
