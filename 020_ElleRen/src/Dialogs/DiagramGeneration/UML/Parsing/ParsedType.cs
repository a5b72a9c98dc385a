/*
 * Element kinds the UML parser distinguishes, from Default through classifiers, use case,
 * deployment and sequence shapes to activity nodes, signals and states. Values follow declaration
 * order, so inserting a member shifts every later value.
 */
using System;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public enum ParsedType
    {
        Default,
        Class,
        Package,
        UseCase,
        Actor,
        Interface,
        Enum,
        Annotation,
        Note,
        Component,
        Node,
        Frame,
        Object,
        InitialActivityNode,
        FinalActivityNode,
        Namespace,
        Rectangle,
        Boundary,
        Control,
        Entity, 
        Database,
        Cloud,
        Folder,
        Participant,
        AbstractClass,
        State,
        LolipopInterface,
        Action,
        Fork,
        Decision,
        Merge,
        Join,
        SendSignal,
        ReceiptSignal,
        InitialState,
        FinalState

    }
}
