/*
 * Serializable list of relation kinds, with Custom first as the zero default, followed by
 * association variants, generalization and realization, use-case links, messages, dependencies,
 * transitions and flows.
 */
using System;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public enum UmlRelationType
    {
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
