using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.DiagramItems.Common
{
    /// <summary>
    /// A stereotype applied to one element: the stereotype it applies and an id of its own, so
    /// that the same stereotype applied to two elements stays two instances.
    /// </summary>
    [Serializable]
    public class StereotypeInstance
    {
        public StereotypeInstance(Stereotype stereotype) : this(stereotype, Guid.NewGuid().ToString())
        {
        }

        public StereotypeInstance(Stereotype stereotype, string uid)
        {
            this.Stereotype = stereotype;
            this.Uid = uid;
        }

        public string Uid { get; set; }
        public Stereotype Stereotype { get; set; }
        public string VersionedEntityId { get; set; }

        /// <summary>The field that carries this instance, when a field does.</summary>
        public ElleRen.Core.DiagramItems.Fields.IStereotypableField OwnerField { get; set; }

        public string Name
        {
            get { return Stereotype?.Name; }
        }

        /// <summary>
        /// Resolves the elements that the instance's values refer to, once all the elements of an
        /// import stand in the project; the plain instance refers to none.
        /// </summary>
        public virtual void BindReferences()
        {
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
