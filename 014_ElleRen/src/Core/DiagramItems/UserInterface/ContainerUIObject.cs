/*
 * Base for user-interface objects that contain other elements: it only reports IsContainer as true
 * and passes the project, name and optional id through to UIObject.
 */
using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UserInterface;

[Serializable]
abstract public class ContainerUIObject<T> : UIObject<T> where T : ConcreteDiagramElement
{

    public override Boolean IsContainer => true;

    protected ContainerUIObject()
    {
    }

    public ContainerUIObject(Project project, String name) : base(project, name)
    {
    }

    public ContainerUIObject(Project project, string name, string id) : base(project, name, id)
    {
    }
}
