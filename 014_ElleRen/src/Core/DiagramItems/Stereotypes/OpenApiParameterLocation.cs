/*
 * Where an OpenAPI parameter is placed: query, header, path or cookie. Query is 0, so it is the
 * default.
 */
namespace ElleRen.Core.DiagramItems.Stereotypes;

public enum OpenApiParameterLocation
{
    Query,
    Header,
    Path,
    Cookie
}
