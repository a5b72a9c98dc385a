/*
 * Lists where an OpenAPI parameter is located, with Default as value 0.
 */
namespace ElleRen.Core.Importing.OpenApi
{
    public enum OpenApiLocation
    {
        Default,
        Query,
        Header,
        Cookie,
        Path
    }
}
