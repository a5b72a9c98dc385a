/*
 * Declares the parts a field's text can hold, compartment separator visibility and element layout
 * positions, plus an interface for a previous/current value pair.
 */
using ElleRen.Core.Diagramming;
using System;

namespace ElleRen.Core.DiagramItems.Common
{
    public enum FieldPartType
    {
        None = 0,
        Default,
        Name,
        Type,
        TypeSize,
        DefaultValue,
        Key,
        Description,
        Constraint,
        Stereotype,
        Visibility,
        Parameters,
        Multiplicity,
        Value,
        Behavior,
        Kind,
        KeySeparator,
        TypeSeparator,
        TypeSizeStart,
        TypeSizeEnd,
        AutoIncrement,
        AssignmentSymbol,
        DescriptionSeparator,
        Nullability,
        Selector,
        ConjugatedSymbol,
        Collaboration
    }

    /// <summary>
    /// AlwaysVisible is 0, so it is the default value.
    /// </summary>
    public enum CompartmentSeparatorVisibility
    {
        AlwaysVisible = 0,
        HiddenForEmptyCompartment,
        AlwaysHidden
    }


    public interface IItemChange
    {
        object Previous { get; }
        object Current { get; }
    }

    /// <summary>
    /// Custom is 0 and the default; Top to Left take 1 to 4.
    /// </summary>
    public enum ElementLayoutType
    {
        Custom = 0,
        Top,
        Center,
        Bottom,
        Left,
    }


}
