/*
 * Lists the OpenAPI parameter serialization styles, with Default as value 0.
 */
namespace ElleRen.Core.Importing.OpenApi
{
    public enum OpenApiStyle
    {
        Default,
        Matrix,
        Label,
        Form,
        Simple,
        SpaceDelimited,
        PipeDelimited,
        DeepObject
    }
}
