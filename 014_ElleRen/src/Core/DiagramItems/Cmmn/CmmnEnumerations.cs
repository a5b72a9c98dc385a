/*
 * Declares CMMN transition, multiplicity and association-direction enumerations, and interfaces
 * tying plan and discretionary items to their definitions and item controls.
 */
using System;

namespace ElleRen.Core.DiagramItems.Cmmn
{
    /// <summary>
    /// None is 0, so an unset value means no transition; the other seventeen members take 1 to 17
    /// in the order shown.
    /// </summary>
    [Serializable]
    public enum PlanItemTransition
    {
        None = 0,
        Close,
        Complete,
        Create,
        Disable,
        Enable,
        Exit,
        Fault,
        ManualStart,
        Occur,
        ParentResume,
        ParentSuspend,
        Reactivate,
        Reenable,
        Resume,
        Start,
        Suspend,
        Terminate
    }

    [Serializable]
    public enum CaseFileItemTransition
    {
        None = 0,
        AddChild,
        AddReference,
        Create,
        Delete,
        RemoveChild,
        RemoveReference,
        Replace,
        Update
    }

    /// <summary>
    /// ZeroOrOne is 0, so a default value reads as zero-or-one, not as Unspecified or Unknown.
    /// </summary>
    public enum Multiplicity
    {
        ZeroOrOne = 0,
        ZeroOrMore,
        ExactlyOne,
        OneOrMore,
        Unspecified,
        Unknown
    }

    public enum AssociationDirection
    {
        None = 0,
        One,
        Both
    }


    public interface IPlanItemControlItem
    {
        PlanItemControl ItemControl { get; }
    }

    public interface IPlanItemDefinition : Projecting.IModelElement
    {
        PlanItemControl DefaultControl { get; set; }
    }

    /// <summary>
    /// Combines item control access with model element identity and a settable definition.
    /// </summary>
    public interface IPlanOrDiscretionaryItem : IPlanItemControlItem, Projecting.IModelElement
    {
        IPlanItemDefinition Definition { get; set; }
    }
}
