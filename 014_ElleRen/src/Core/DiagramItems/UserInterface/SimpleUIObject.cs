using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// A user-interface mock-up control that holds no other controls (the counterpart of ContainerUIObject).
/// </summary>
[Serializable]
public abstract class SimpleUIObject<T> : UIObject<T> where T : class, IConcreteDiagramElement
{
    protected SimpleUIObject()
    {
    }

    public SimpleUIObject(Project project, string name) : base(project, name)
    {
    }

    public SimpleUIObject(Project project, string name, string id) : base(project, name, id)
    {
    }
}
