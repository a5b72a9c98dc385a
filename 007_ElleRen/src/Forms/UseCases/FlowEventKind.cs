/*
 * Kind of use case flow: the main scenario, an extension, or a technology and data variation.
 */
namespace ElleRen.Forms.UseCases;

public enum FlowEventKind
{
    MainSuccessScenarion,
    Extension,
    TechAndDataVariation
}
