/*
 * Abstract base for UML model elements; it adds no members and passes every constructor straight
 * to ModelElement.
 */
using System;

using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public abstract class UmlEntity : ModelElement
    {
        protected UmlEntity() : base()
        {   
        }

        public UmlEntity(Project project, string name) : base(project, name)
        {      
        }

        public UmlEntity(Project project, string name, string id) : base(project, name, id)
        {
        }
    }
}
