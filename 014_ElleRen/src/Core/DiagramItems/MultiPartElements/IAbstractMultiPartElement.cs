/*
 * Declares a model element split into compartments, with memento and stereotype support. Each
 * compartment can be looked up by its compartment type, the types in use can be listed, and the
 * whole list can be replaced through its setter.
 */
using System.Collections.Generic;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;
using ElleRen.Core.DiagramItems.Stereotyping;

namespace ElleRen.Core.DiagramItems.MultiPartElements {
    public interface IAbstractMultiPartElement : IModelElement, IMultiMementoOriginator, IStereotypableElement {
        List<IElementCompartment> Compartments { get; set; }
        IElementCompartment GetCompartment(ElementCompartmentType elementCompartmentType);
        List<ElementCompartmentType> GetCompartmentTypes();
    }
}
