/*
 * OpenAPI parameter serialization styles. Default is 0 and comes before the named styles.
 */
namespace ElleRen.Core.DiagramItems.Stereotypes;

public enum OpenApiParameterStyle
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
