/*
 * Wraps a Diagram as a project item placed under a given parent item, passing its Uid, name and
 * project through to the wrapped diagram. Two wrappers are equal only when they hold the same
 * diagram under the same parent, so one diagram can appear under several parents as distinct
 * items.
 */
using ElleRen.Core.Projecting;
using System;

namespace ElleRen.ProjectTreeCreation;

public class NestedDiagram : IIdentifiableProjectItem
{
    private IIdentifiableProjectItem parentItem;
    private Diagram diagram;

    /// <summary>
    /// The wrapper shares its identity with the diagram, so the wrapper and its diagram have the
    /// same Uid.
    /// </summary>
    public string Uid => diagram.Uid;
    public string Name
    {
        get => diagram.Name;
        set => diagram.Name = value;
    }
    public Project Project
    {
        get => diagram.Project;
        set => diagram.Project = value;
    }
    public IIdentifiableProjectItem ParentItem => parentItem;
    /// <summary>
    /// Falls back to the current time when no diagram is held.
    /// </summary>
    public DateTime CreationDate => Diagram?.CreationDate ?? DateTime.Now;

    public Diagram Diagram => diagram;

    public string TypeName => "";

    public NestedDiagram(Diagram diagram, IIdentifiableProjectItem parentItem)
    {
        this.diagram = diagram;
        this.parentItem = parentItem;
    }

    #region IIdentifiableProjectItem members

    public void InvalidateLayoutOfAllInstances()
    {
    }

    public void RegisterReferences()
    {
    }

    public void UnregisterReferences()
    {
    }

    public bool IsIdentifyingReference(IIdentifiableProjectItem item)
    {
        return false;
    }

    #endregion

    #region Other methods

    public override bool Equals(object obj)
    {
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }

        NestedDiagram p = (NestedDiagram)obj;
        return (p.diagram == diagram) && (p.parentItem == parentItem);
    }

    public override int GetHashCode()
    {
        // The nullable sum becomes null when parentItem is null, which gives a hash of 0.
        // Otherwise, for example, hashes 5 and 7 give 12. Adding in long and taking the result
        // modulo int.MaxValue keeps the sum of two large hashes inside the int range before the
        // cast.
        return ((int)((((long)diagram.GetHashCode() + (parentItem?.GetHashCode())) ?? 0) % int.MaxValue));
    }

    #endregion
}
