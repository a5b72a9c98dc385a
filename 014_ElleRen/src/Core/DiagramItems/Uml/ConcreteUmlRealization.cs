/*
 * Declares three serializable realization types, each binding the generic ConcreteUmlRealization
 * base to one model item type and passing that item to the base constructor without adding
 * behaviour.
 */
using System;

namespace ElleRen.Core.DiagramItems.Uml
{
    [Serializable]
    public class ConcreteUmlRealization : ConcreteUmlRealization<UmlRealization>
    {
        /// <summary>
        /// The parameterless constructor is protected, so outside code must create instances from a
        /// model item.
        /// </summary>
        protected ConcreteUmlRealization()
        {
        }

        public ConcreteUmlRealization(UmlRealization item) : base(item)
        {
        }
    }
    [Serializable]
    public class ConcreteUmlInterfaceRealization : ConcreteUmlRealization<UmlInterfaceRealization>
	{
        protected ConcreteUmlInterfaceRealization()
        {
        }

        public ConcreteUmlInterfaceRealization(UmlInterfaceRealization item) : base(item)
        {
        }
	}

    [Serializable]
    public class ConcreteUmlComponentRealization : ConcreteUmlRealization<UmlComponentRealization>
    {
        protected ConcreteUmlComponentRealization()
        {
        }

        public ConcreteUmlComponentRealization(UmlComponentRealization item) : base(item)
        {
        }
        
    }
}
