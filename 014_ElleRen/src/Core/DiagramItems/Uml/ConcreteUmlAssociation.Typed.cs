using System;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// An association's shape drawn as a UML relation (line, role and multiplicity labels), with its
    /// model element typed as T.
    /// </summary>
    [Serializable]
    public abstract class ConcreteUmlAssociation<T> : ConcreteUmlRelation where T : ModelElement, IAbstractRelation
    {
        protected ConcreteUmlAssociation()
        {
        }

        protected ConcreteUmlAssociation(IUmlAssociation item) : base((UmlAssociation)item)
        {
        }

        public new T ModelElement
        {
            get { return (T)base.ModelElement; }
            set { base.ModelElement = value; }
        }
    }
}
