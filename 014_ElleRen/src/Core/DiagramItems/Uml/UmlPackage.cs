/*
 * Holds a UML package's own list of packaged element fields and reports how that list differs from
 * the previous model state. Add, insert and remove check the lock, mark the package changed, set
 * each field's owner and register or unregister the field with the project. The added and removed
 * queries compare the current list with PreviousModelState by Uid. InitializeLists must run before
 * any list member is used, since the field list starts out null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.Uml;

[Serializable]
public class UmlPackage : UmlPackage<ConcreteUmlPackage>, IElementWithPackagedElements, IElementWithEnumeratedData
{
    public const string ElementTypeName = "package";

    /// <summary>
    /// Comparison writes this property back through SetPackagedElementFields rather than through
    /// the setter.
    /// </summary>
    [Comparable(SetMethod = "SetPackagedElementFields")]
    [ModelPart(ExcludeFromDetailOverview = true)]
    public IList<PackagedElementField> PackagedElementFields
    {
        // Callers get a read-only wrapper, so edits must go through the Add, Insert and Remove
        // methods, which handle locking, ownership and registration.
        get { return packagedElementFields.AsReadOnly(); }
        set { SetPackagedElementFields(value); }
    }

    private NotifyingList<PackagedElementField> packagedElementFields;

    public override string TypeName => ElementTypeName;

    public UmlPackage(Project project, string name)
        : base(project, name)
    {
    }

    public UmlPackage(Project project, string name, string id)
        : base(project, name, id)
    {
    }

    protected UmlPackage()
    {
    }

    public override ConcreteUmlPackage CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteUmlPackage(this, bounds);
    }

    public override void InitializeLists()
    {
        base.InitializeLists();

        // The null check keeps an existing list and its contents when this runs more than once.
        if (packagedElementFields == null)
        {
            packagedElementFields = new NotifyingList<PackagedElementField>(this, "packagedElementFields");
        }
    }

    public void SetPackagedElementFields(IEnumerable<PackagedElementField> fields)
    {
        packagedElementFields.Set(fields, false);
    }

    public void RemovePackagedElementField(PackagedElementField field)
    {
        if (IsLocked()) return;

        // Removing a field that is not in the list does nothing and leaves the package unmarked.
        if (packagedElementFields.Contains(field))
        {
            MarkAsChanged();
            field.Owner = null;
            packagedElementFields.Remove(field);
            Project.UnregisterField(field);
        }
    }

    public bool InsertPackagedElementField(int index, PackagedElementField field)
    {
        // Returns false only when locked; otherwise the field is inserted and true is returned.
        if (IsLocked()) return false;

        MarkAsChanged();
        field.Owner = this;
        packagedElementFields.Insert(index, field);
        Project.RegisterField(field);

        return true;
    }

    public int GetIndexOf(PackagedElementField field)
    {
        return packagedElementFields.IndexOf(field);
    }

    public void ClearPackagedElementFields()
    {
        if (IsLocked()) return;

        // Clearing an already empty list does not mark the package as changed.
        if (packagedElementFields.Count > 0)
        {
            MarkAsChanged();
            packagedElementFields.Clear();
        }
    }

    public void AddPackagedElementField(PackagedElementField field)
    {
        if (IsLocked()) return;

        MarkAsChanged();
        field.Owner = this;
        packagedElementFields.Add(field);
        Project.RegisterField(field);
    }

    /// <summary>
    /// Gets all packaged elements for this UML Package. This includes the UML Package's PackagedElementFields
    /// and all of its owned classifiers, etc.
    /// </summary>
    public List<PackagedElementField> GetAllPackagedElementFields()
    {
        List<PackagedElementField> result = new List<PackagedElementField>();
        result.AddRange(packagedElementFields);

        // Owned items that are not ModelElement instances are skipped.
        foreach (IModelElement item in OwnedItems)
        {
            if (item is ModelElement modelElement)
            {
                // Wrappers are created fresh on every call and are neither stored nor registered,
                // so two fields plus three owned model elements give five entries.
                result.Add(new PackagedElementField(modelElement) { Owner = this });
            }
        }

        return result;
    }

    public List<PackagedElementField> GetAddedPackagedElementFields()
    {
        List<PackagedElementField> result = new List<PackagedElementField>();

        // When there is no previous state, the result is empty.
        UmlPackage otherItem = (UmlPackage)PreviousModelState;
        if (otherItem != null)
        {
            foreach (PackagedElementField element in packagedElementFields)
            {
                // Matching is by Uid, so a field that only moved position is not reported; with
                // old Uids {a,b} and current {b,c}, only c is returned.
                if (!otherItem.packagedElementFields.Any(x => x.Uid == element.Uid))
                {
                    result.Add(element);
                }
            }
        }

        return result;
    }

    public List<PackagedElementField> GetChangedPackagedElementFields()
    {
        // This method always returns an empty list.
        return new List<PackagedElementField>();
    }

    public List<PackagedElementField> GetRemovedPackagedElementFields()
    {
        List<PackagedElementField> result = new List<PackagedElementField>();

        UmlPackage otherItem = (UmlPackage)PreviousModelState;
        if (otherItem != null)
        {
            foreach (PackagedElementField element in otherItem.packagedElementFields)
            {
                // This mirrors the added check: with old {a,b} and current {b,c}, only a is
                // returned.
                if (!packagedElementFields.Any(x => x.Uid == element.Uid))
                {
                    result.Add(element);
                }
            }
        }

        return result;
    }

    public List<string> GetEnumeratedTexts()
    {
        // Names are returned in the order of OwnedItems.
        return OwnedItems.Select(x => x.Name).ToList();
    }
}
