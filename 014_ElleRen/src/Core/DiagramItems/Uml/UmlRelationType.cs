/*
 * Lists the kinds of relation between UML elements; the enum is marked serializable.
 */
using System;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Specifies the type of a UML relation.
    /// </summary>
    [Serializable]
    public enum UmlRelationType
    {
        /// <summary>
        /// Values are implicit, from 0 here to 16 for ObjectFlow, so inserting or reordering
        /// members changes which member any stored number maps to.
        /// </summary>
        Custom,
        Association,
        UniAssociation,
        BiAssociation,
        Aggregation,
        Composition,
        Generalization,
        Realization,
        ProtocolTransition,
        Include,
        Extend,
        CommunicationMessage,
        Dependency,
        ExceptionHandler,
        Transition,
        ControlFlow,
        ObjectFlow
    }
}
