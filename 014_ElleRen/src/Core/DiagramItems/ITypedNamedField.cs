namespace ElleRen.Core.DiagramItems;

/// <summary>A named field with a type (an attribute of a class or an entity) that an element lists among its attributes.</summary>
public interface ITypedNamedField : INamedField, ITypedField
{
}
