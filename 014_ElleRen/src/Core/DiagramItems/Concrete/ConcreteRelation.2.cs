/*
 * Gives a relation a model element typed as T by casting the untyped base property, and lays out
 * the relation line's points when it is built from a model item.
 */
using System;
using System.Xml.Serialization;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.References;
using ElleRen.Core.XmlPersistence;
using ElleRen.Core.XmlPersistence.VersionedObjects;
using ElleRen.Resources;
using Comparable = ElleRen.Core.Projecting.Comparison.ComparableAttribute;
using Newtonsoft.Json;
using ElleRen.Core.Exporting.Json.Util;

namespace ElleRen.Core.DiagramItems.Concrete
{
    [Serializable]
    public abstract class ConcreteRelation<T> : ConcreteRelation, IBindableFromDiagram where T : ModelElement, IAbstractRelation
    {
        /// <summary>
        /// Unlike the item constructor, this leaves the relation line's points uninitialized.
        /// </summary>
        protected ConcreteRelation()
        {
        }

        public ConcreteRelation(T item)
            : base(item)
        {
            // Runs after the base constructor has stored the item.
            InitializePointsOfRelationLine();
        }

        [Comparable(MergeResults = true)]
        public new T ModelElement
        {
            // Throws InvalidCastException if the base holds a non-null element that is not a T.
            get { return (T)base.ModelElement; }
            set { base.ModelElement = value; }
        }
    }
}
